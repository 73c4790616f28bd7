/*
 * Looks up English text as a key in the assembly's embedded translation resource, returning the
 * translation, or the key wrapped in brackets whose shape shows why no translation was used.
 */
using System;
using System.Reflection;

namespace LinearRegression
{
	//=====================================================================================
	/// <summary>
	/// This class provides translation for the application
	/// </summary>
	internal static class Language
	{
		public static string Translate(string strEnglish)
		{
			string strTranslation = String.Empty;
			try
			{
				System.Resources.ResourceManager oResourceManager = new
					System.Resources.ResourceManager(strTranslationFileName, Assembly.GetExecutingAssembly());

				strTranslation = oResourceManager.GetString(strEnglish);
				if (strTranslation != null)
				{
					if (strTranslation.Length > 0)
					{
						return strTranslation;
					}
					// A key that is present but empty gives "(key)"; a missing key falls through
					// to "{key}".
					return "(" + strEnglish + ")";
				}
				return "{" + strEnglish + "}";
			}
			catch (Exception)
			{
				// Any lookup failure, such as the resource not being found, gives "[key]".
				return "[" + strEnglish + "]";
			}
		}

		private static String strTranslationFileName = "LinearRegression.LinearRegressionTranslations";
	} //=====================================================================================
}
