/*
 * Caches work activities on disk, one file per activity, so they can be read back later. Add
 * encodes an activity's Xml as UTF-8 Base64 and writes it to a file named by the hex SHA-256 of
 * that Xml. GetAll reverses this for every file in the folder, and Remove deletes by recomputing
 * the same name. All file access runs under one instance lock, and I/O failures are logged rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;  
using log4net;
using Encoding = System.Text.Encoding;

namespace ValleRel.Data
{	
	public class ActivityRepository : IRepository<Core.WorkActivity>
	{
		#region Fields

		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private readonly string _cacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"torleLio\ActivityCache");
		/// <summary>
		/// Serializes file access within this instance only; two repositories on the same folder do
		/// not share it.
		/// </summary>
		private readonly object _lock = new object();

		#endregion

		public ActivityRepository()
		{
			// ensure the directory exists
			Directory.CreateDirectory(_cacheFolder);
		}

		#region IRepository<WorkActivity> Members

		public void Add(Core.WorkActivity activity)
		{
			lock (_lock)
			{
				try
				{
					// Adding the same Xml twice overwrites one file, so duplicates collapse to one
					// cached entry.
					File.WriteAllText(GetPathFor(activity), EncodeTo64(activity.Xml), Encoding.UTF8);
				}
				catch (Exception ex)
				{
					if (Log.IsErrorEnabled)
						Log.Error("Failed to cache the screenshot", ex);
				}
			}
		}
		public string EncodeTo64(string toEncode)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode));
		}

		public string DecodeFrom64(string encodedData)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(encodedData));
		}

		private string GetPathFor(Core.WorkActivity activity)
		{
			// The file is named after the SHA-256 of the activity's Xml, so distinct activities get distinct files.
			using (var sha = System.Security.Cryptography.SHA256.Create())
			{
				// BitConverter gives pairs like "AB-CD"; stripping the dashes leaves 64 uppercase
				// hex characters.
				return Path.Combine(_cacheFolder, BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(activity.Xml))).Replace("-", ""));
			}
		}

		/// <summary>
		/// Finds the file only if the activity's Xml matches the one it had when added.
		/// </summary>
		public void Remove(Core.WorkActivity activity)
		{
			var path = GetPathFor(activity);
			try
			{
				lock (_lock)
					if (File.Exists(path))
						File.Delete(path);
			}
			catch (Exception ex)
			{
				if (Log.IsErrorEnabled)
					Log.Error("Failed to remove the activity at " + path, ex);
			}
		}

		public IEnumerable<Core.WorkActivity> GetAll()
		{
			var activities = new List<Core.WorkActivity>();
			lock (_lock)
			{
				// GetFiles already returns absolute paths, so Path.Combine returns each one
				// unchanged.
				var files = Directory.GetFiles(_cacheFolder).Select(file => Path.Combine(_cacheFolder, file));
				foreach (var file in files)
				{
					try
					{
						activities.Add(new Core.WorkActivity(DecodeFrom64(File.ReadAllText(file, Encoding.UTF8))));
					}
					catch (Exception ex)
					{
						if (Log.IsErrorEnabled)
							Log.Error("Failed to load the activity at " + file, ex);
					}
				}
			}

			return activities;
		}

		/// <summary>
		/// Counts every file in the folder, including any that GetAll would fail to decode.
		/// </summary>
		public long Count()
		{
			lock (_lock)
				return Directory.GetFiles(_cacheFolder).Count();
		}

		#endregion
	}
}
