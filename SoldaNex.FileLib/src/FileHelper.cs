using System;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace SoldaNex.FileLib
{
	/// <summary>
	/// 处理文件帮助类
	/// </summary>
	public class FileHelper
	{
		#region public static void EnsurePath(string path)
		/// <summary>
		/// Ensures the path exists. If not, try to create one.
		/// </summary>
		public static void EnsurePath(string path)
		{
			if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}
		#endregion

		#region public static void DeleteDirFiles(string dir)
		/// <summary>
		/// 删除文件夹下所有文件
		/// </summary>
		/// <param name="dir">目标文件夹</param>
		public static void DeleteDirFiles(string dir)
		{
			if (Directory.Exists(dir))
			{
				foreach (string file in Directory.GetFiles(dir))
					File.Delete(file);
				// Subfolders are removed recursively, but dir itself is kept. A missing dir does
				// nothing.
				foreach (string subDir in Directory.GetDirectories(dir))
					Directory.Delete(subDir,true);
			}
		}
		#endregion

		#region public static void CopyDirFiles(string srcDir, string dstDir)
		public static void CopyDirFiles(string srcDir, string dstDir)
		{
			if (Directory.Exists(srcDir))
			{
				EnsurePath(dstDir);
				string dstFile;
				foreach (string srcFile in Directory.GetFiles(srcDir))
				{
					dstFile = Path.Combine(dstDir, Path.GetFileName(srcFile));
					File.Copy(srcFile, dstFile, true);
				}

				// Each subfolder's name is the text after the last separator and is joined back
				// onto srcDir. The copy recurses, and existing files are overwritten.
				string dirName;
				foreach (string subDir in Directory.GetDirectories(srcDir))
				{
					dirName = subDir.Substring(subDir.LastIndexOf(Path.DirectorySeparatorChar) +1);
					CopyDirFiles(Path.Combine(srcDir, dirName), Path.Combine(dstDir, dirName));
				}
			}
		}
		#endregion

		#region public static void SaveStreamToFile(Stream s,string filename)
		public static void SaveStreamToFile(Stream s,string filename)
		{
			FileStream fs = null;
			try
			{
				// The parent folder is created first; for a bare file name GetDirectoryName
				// returns an empty string, and EnsurePath skips it.
				EnsurePath(Path.GetDirectoryName(filename));
				fs = new FileStream(filename,FileMode.Create);
				// The copy runs from the current stream position to the end, 512 bytes at a time,
				// and FileMode.Create truncates any existing file.
				byte[] buf = new byte[512];
				int n = 0;
				while((n = s.Read(buf,0,buf.Length))>0)
				{
					fs.Write(buf,0,n);
				}
			}
			finally
			{
				// Close errors are swallowed so they cannot replace an exception already thrown by
				// the copy loop.
				try
				{
					if(fs != null)
						fs.Close();
				}catch{}
			}
		}
		#endregion

		#region public static string GetFileContent(string datafile)
		/// <summary>
		/// 取得文件内容(Utf8格式)
		/// </summary>
		public static string GetFileContent(string datafile)
		{
			if (File.Exists(datafile))
			{
				StreamReader tr = new StreamReader(datafile, Encoding.UTF8);
				string str = tr.ReadToEnd();
				tr.Close();
				return str;
			}
			return string.Empty;
		}
		#endregion

		#region public static void SaveContentToFile(string text, string datafile)
		/// <summary>
		/// 将文本写入文件(Utf8格式)
		/// </summary>
		public static void SaveContentToFile(string text, string datafile)
		{
            EnsurePath(Path.GetDirectoryName(datafile));
            StreamWriter tr = new StreamWriter(datafile, false, Encoding.UTF8);
			tr.Write(text);
			tr.Close();
		}
		#endregion

		#region public static DateTime GetFileLastWriteTime(string file)
		public static DateTime GetFileLastWriteTime(string file)
		{
			if (File.Exists(file))
			{
				return File.GetLastWriteTime(file);
			}
			else
				return DateTime.MaxValue;
		}
		#endregion

		#region public static void OpenFile(string file)
		public static void OpenFile(string file)
		{
			// Mono's shell "open" on Linux fails even after it finds xdg-open (it keeps the failure
			// of its first direct try), so there the desktop opener is started by name.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				ProcessStartInfo xdg = new ProcessStartInfo("xdg-open", "\"" + file + "\"");
				xdg.UseShellExecute = false;
				Process.Start(xdg);
				return;
			}
			ProcessStartInfo psi = new ProcessStartInfo(file);
			psi.Verb = "open";
			psi.UseShellExecute = true;
			Process.Start(psi); 
		}
		#endregion

		#region public static int FileSize(string file)
		public static int FileSize(string file)
		{
			int iFileLen = 0;
			if (File.Exists(file))
			{
				using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					// The length is cast to int, so it only fits files below 2 GB; a missing file
					// reports 0.
					iFileLen = (int)fs.Length;
				}
			}
			return iFileLen;
		}
		#endregion

		/// <summary>
		/// 去掉文件只读属性
		/// </summary>
		public static void RemoveFileReadOnlyAttribute(string file)
		{
			// Only the read-only bit is cleared; all other attributes are kept.
			File.SetAttributes(file, File.GetAttributes(file)&(~FileAttributes.ReadOnly));
		}
	}
}
