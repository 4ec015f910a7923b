/*
 * Lazily creates one shared ResourceManager for the embedded resources named after this namespace
 * plus ".Res", and sends every string and object lookup through it. Each accessor calls the
 * initializer while the static field is still null, so callers need no setup call first.
 */
using System.Resources;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// A utility class to encapsulate called to ResourceManager methods.
	/// </summary>
	internal sealed class ResMgr
	{
		private ResMgr()
		{
            // prevent instantiation of this class.
		}

		static private System.Resources.ResourceManager s_rm = null;
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (s_rm == null)
				{
					InitResourceManager();
				}
				return s_rm;
			}
		}

		private static System.Resources.ResourceManager InitResourceManager()
		{
			if (s_rm == null)
			{
				System.Type type = typeof(ResMgr);
				lock (type)
				{
					// Checked again under the lock so that threads racing past the outer test
					// create only one manager.
					if (s_rm == null)
					{
						// With this namespace the base name becomes
						// "Agilent.TMFramework.Connectivity.Res".
						string rmResource = type.Namespace + ".Res";
						s_rm = new System.Resources.ResourceManager(rmResource, type.Module.Assembly);
					}
				}
			}
			return s_rm;
		}

		internal static string GetString(string name)
		{
			if (s_rm == null)
			{
				InitResourceManager();
			}
			return s_rm.GetString(name);
		}

		internal static string GetString(string name, System.Globalization.CultureInfo culture)
		{
			if (s_rm == null)
			{
				InitResourceManager();
			}
			return s_rm.GetString(name, culture);
		}

		internal static object GetObject(string name)
		{
			if (s_rm == null)
			{
				InitResourceManager();
			}
			return s_rm.GetObject(name);
		}

		internal static object GetObject(string name, System.Globalization.CultureInfo culture)
		{
			if (s_rm == null)
			{
				InitResourceManager();
			}
			return s_rm.GetObject(name, culture);
		}
	}
}
