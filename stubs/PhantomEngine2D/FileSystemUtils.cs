// Replacement for the PhantomEngine2D library's file helpers, which can't be had: the members the
// game calls, written from its callers. The files live in the working directory.
using System.IO;

namespace PhantomEngine2D.Utils
{
	public static class FileSystemUtils
	{
		public static bool IsFileExist(string name)
		{
			return File.Exists(name);
		}

		public static void DeleteFile(string name)
		{
			File.Delete(name);
		}

		/// <summary>
		/// Writes the stream's whole content, whatever its position.
		/// </summary>
		public static void Save(MemoryStream stream, string name)
		{
			File.WriteAllBytes(name, stream.ToArray());
		}

		public static MemoryStream load(string name)
		{
			return new MemoryStream(File.ReadAllBytes(name));
		}
	}
}
