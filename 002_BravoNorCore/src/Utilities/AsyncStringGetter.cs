/*
 * Declares fetching a string through a completion callback that receives a boolean and the string.
 */
using System;

namespace BravoNor.Core.Utilities
{
	public interface AsyncStringGetter
	{
		void GetString(Action<bool, string> onCompletion);
	}
}
