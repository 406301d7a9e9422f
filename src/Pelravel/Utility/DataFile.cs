/*
 * Saves and loads one object per file under Application.persistentDataPath using BinaryFormatter.
 * The path is the persistent data path, a separator and the file name, built in a shared
 * StringBuilder that is cleared on each call.
 */
using System.IO;
using System.Text;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pelravel.Utility
{
	public class DataFile
	{
		private static StringBuilder filePath = new StringBuilder();

		public static bool Load<T>(string fileDirectory, string fileName, out T data)
		{
			// When the file is absent, data stays default and the method returns false.
			data = default(T);
			if (File.Exists(GetPersistentFilePath(fileDirectory, fileName)))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				using FileStream fileStream = File.Open(GetPersistentFilePath(fileDirectory, fileName), FileMode.Open);
				data = (T)binaryFormatter.Deserialize(fileStream);
				return true;
			}
			return false;
		}

		public static void Save<T>(string fileDirectory, string fileName, T data)
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			using FileStream fileStream = File.Create(GetPersistentFilePath(fileDirectory, fileName));
			binaryFormatter.Serialize(fileStream, data);
		}

		private static string GetPersistentFilePath(string fileDirectory, string fileName)
		{
			filePath.Length = 0;
			return filePath.Append(Application.persistentDataPath).Append(Path.DirectorySeparatorChar).Append(fileName).ToString();
		}
	}
}
