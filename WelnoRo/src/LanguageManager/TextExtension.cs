/*
 * XAML label by resource key: {lm:Text General_OK}. Goes through GetValueByName, so a missing
 * localization resource shows the key instead of failing the way {x:Static localization.X} does.
 */
using System;
using System.Windows.Markup;

namespace WelnoRo.LanguageManager
{
    public class TextExtension : MarkupExtension
    {
        public TextExtension(string pKey)
        {
            Key = pKey;
        }

        [ConstructorArgument("pKey")]
        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider pServiceProvider)
        {
            return LanguageManager.GetValueByName(Key);
        }
    }
}
