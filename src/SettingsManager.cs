using System;
using System.Collections;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Where a setting is kept and who may change it.
	/// </summary>
	public enum SettingsScope
	{
		/// <summary>
		/// A setting of this machine that the application may read and write.
		/// </summary>
		ReadWriteLocal,
	};

	/// <summary>
	/// The application's settings.
	/// </summary>
	public class SettingsManager
	{
		private Settings m_userSettings = new Settings();

		/// <summary>
		/// The settings of the user.
		/// </summary>
		public Settings UserSettings
		{
			get {return m_userSettings;}
		}
	}

	/// <summary>
	/// A store of named setting values, each with its scope, held in memory.
	/// </summary>
	public class Settings
	{
		private Hashtable m_values = new Hashtable();
		private Hashtable m_scopes = new Hashtable();

		/// <summary>
		/// Tells whether a setting of this name is held in the given scope.
		/// </summary>
		public bool FindSetting(String name, SettingsScope scope)
		{
			return m_values.ContainsKey(name) && scope.Equals(m_scopes[name]);
		}

		/// <summary>
		/// Adds a setting, or replaces the value and scope of the setting of this name.
		/// </summary>
		public void AddSetting(String name, String value, SettingsScope scope)
		{
			m_values[name] = value;
			m_scopes[name] = scope;
		}

		/// <summary>
		/// The value of the named setting, or null when there is none.
		/// </summary>
		public String GetValue(String name)
		{
			return (String) m_values[name];
		}
	}
}
