using System;
namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// This class defines setting names and default values for settings exposed by the
	/// TaskGuide AceApplication.
	/// </summary>
	internal sealed class SettingsConstants
	{
		/// Just an example of a user setting.  See the sample code in the InitializeSettings
		/// member function for suggestions on how to use settings in your AceApplication.
		public const System.String ExampleUserSetting = "ApplicationSupport.ExampleUserSetting";
		/// Here's the default value for this setting.  This value will be used the first time the application is ever executed.
		private const System.String ExampleUserSetting_InitialValue = "true";
		// Setting scope of the above-defined setting.
		private const Agilent.TMFramework.Connectivity.SettingsScope ExampleUserSetting_SettingsScope = SettingsScope.ReadWriteLocal;

		/// Another example.  This one is a configuration setting.
		public const System.String ExampleConfigurationSetting = "ApplicationSupport.ExampleConfigurationSetting";

		/// Example of how to insert initial settings, etc. into the Ace Settings Managers.
		public void InitializeSettings(SettingsManager settings)
		{
			// Create a user setting that contains information that is not stored in a config file.
			if (!settings.UserSettings.FindSetting(ExampleUserSetting, SettingsScope.ReadWriteLocal))
			{
				settings.UserSettings.AddSetting(ExampleUserSetting, ExampleUserSetting_InitialValue, SettingsScope.ReadWriteLocal);
			}

			// This block repeats the check above, so it never adds anything, because the setting
			// already exists by the time it runs.
			if (!settings.UserSettings.FindSetting(ExampleUserSetting, SettingsScope.ReadWriteLocal))
			{
				settings.UserSettings.AddSetting(ExampleUserSetting, ExampleUserSetting_InitialValue, SettingsScope.ReadWriteLocal);
			}
		}
	}
}
