// Stand-in for the vendor's utility and localization library, which cannot be had here: the event
// delegate and the string resource bundle that src/ uses.
using System.Resources;

namespace XRite.Utility
{
	public delegate void GenericEventHandler();
}

namespace XRite.Localization
{
	/// <summary>
	/// Reads strings from the .resources that a derived bundle names, in the derived bundle's own
	/// assembly.
	/// </summary>
	public abstract class ResourceBundle
	{
		protected abstract string GetResXStringLocation();

		public string GetString(string key)
		{
			return new ResourceManager(GetResXStringLocation(), GetType().Assembly).GetString(key);
		}
	}
}
