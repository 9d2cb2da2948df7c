/*
 * Path helpers: the persistent data folder and the working directory, each ending in a slash, and
 * a folder's subfolder names.
 */
using UnityEngine;
using System.IO;

public static class FileUtils
{
	public static string DataPath
	{
		get { return Application.persistentDataPath + "/"; }
	}

	public static string CurrentDirectory
	{
		get { return Directory.GetCurrentDirectory() + "/"; }
	}

	public static string[] GetFolderNames(string path)
	{
		string[] folders = Directory.GetDirectories(path);
		for (int i = 0; i < folders.Length; i++)
		{
			// Each full path is cut down to its last segment.
			folders[i] = Path.GetFileName(folders[i]);
		}
		return folders;
	}
}
