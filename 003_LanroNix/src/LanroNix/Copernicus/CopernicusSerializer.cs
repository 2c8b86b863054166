/*
 * Writes an object graph to a stream and reads one back with the .NET BinaryFormatter. Each call
 * creates its own formatter, so no state is shared between calls.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lanronix.Copernicus
{
	public class CopernicusSerializer
	{
		static public void serialize(Stream stream, System.Object obj)
		{
			IFormatter formatter = new BinaryFormatter();
			
			formatter.Serialize(stream, obj);
		}
		
		static public System.Object deserialize(Stream stream)
		{
			IFormatter formatter = new BinaryFormatter();
			
			return formatter.Deserialize(stream);
		}
	}
}
