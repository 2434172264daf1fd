/*
 * Selectable enum value for the EnumView: Items holds every value of T with its caption
 * (resource key "Enum_<Type>_<Value>"), SelectedItem the chosen one (the first value at start).
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace WelnoRo.ViewModel.Common
{
    public class EnumVM<T> : DependencyObject
    {
        #region Static
        /// <summary>
        /// Registered as a dependency property so a bound selector sees each change; its default
        /// null is what GetEnum reads as no selection.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(EnumItem), typeof(EnumVM<T>), new UIPropertyMetadata(null));
        #endregion

        #region Constructor
        public EnumVM()
        {
            Caption = LanguageManager.LanguageManager.GetValueByName("Enum_" + typeof(T).Name);
            Items = new ObservableCollection<EnumItem>();
            // Enum.GetValues throws for a T that is not an enum, since T carries no constraint;
            // the values come ordered by their binary value.
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                // The value's text is its member name, so a member Red of an enum Color reads the
                // key Enum_Color_Red.
                Items.Add(new EnumItem { Value = value, Caption = LanguageManager.LanguageManager.GetValueByName("Enum_" + typeof(T).Name + "_" + value) });
            }
            SelectedItem = Items.FirstOrDefault();
        }
        #endregion

        #region Properties
        public string Caption { get; private set; }

        public ObservableCollection<EnumItem> Items { get; private set; }

        public EnumItem SelectedItem
        {
            get { return (EnumItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        #endregion

        #region Methods
        public T GetEnum()
        {
            // With no selection the result is default(T), the enum value 0, whether or not T has a
            // member with that value.
            return SelectedItem == null ? default(T) : SelectedItem.Value;
        }

        public void SelectValue(T pValue)
        {
            // A value with no item, such as a combination of flags, leaves SelectedItem null,
            // which GetEnum then turns into default(T).
            SelectedItem = Items.FirstOrDefault(i => i.Value.Equals(pValue));
        }
        #endregion

        public class EnumItem
        {
            public T Value { get; set; }
            public string Caption { get; set; }

            public override string ToString()
            {
                return Caption;
            }
        }
    }
}
