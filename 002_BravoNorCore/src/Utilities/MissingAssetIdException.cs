/*
 * Exception that only passes its message to System.Exception and adds no data of its own.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
	public class MissingAssetIdException : System.Exception
	{
		public MissingAssetIdException(string message) : base (message)
		{
		}
	}
}
