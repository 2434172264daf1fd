/*
 * Looks up localized texts by resource key. The localization texts are not part of the sources
 * (only the keys of localization.Designer.cs are), so a missing resource or a missing key gives
 * the key itself back.
 */
using System.Resources;
using AlraNix.DTO;
using WelnoRo.Localization;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.LanguageManager
{
    public static class LanguageManager
    {
        /// <summary>
        /// Returns the resource text of pName, or pName when there is none.
        /// </summary>
        public static string GetValueByName(string pName)
        {
            try
            {
                string value = localization.ResourceManager.GetString(pName, localization.Culture);
                return string.IsNullOrEmpty(value) ? pName : value;
            }
            catch (MissingManifestResourceException)
            {
                return pName;
            }
        }

        /// <summary>
        /// Category captions are keyed "Categorie_" + name, spaces turned into "_".
        /// </summary>
        public static string GetCaptionFromCategory(CategoryVM pCategory)
        {
            return GetValueByName("Categorie_" + (pCategory.Name ?? "").Replace(" ", "_"));
        }

        /// <summary>
        /// The same caption for a category DTO (receipts and records of a journal).
        /// </summary>
        public static string GetCaptionFromCategory(CategorieDTO pCategory)
        {
            return GetValueByName("Categorie_" + (pCategory.Name ?? "").Replace(" ", "_"));
        }

        /// <summary>
        /// Field captions are keyed "Field_" + field name.
        /// </summary>
        public static string GetCaptionFromJournalRecordField(JournalRecordFieldVM pField)
        {
            return GetValueByName("Field_" + pField.Name);
        }
    }
}
