/*
 * The part every configuration section's view model shares: the template's ID, name and whether it
 * is the register's current configuration.
 */
using System.Windows;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// The statics are declared in a generic type, so each closed ATemplateVM&lt;T&gt; registers
    /// its own ID, ConfigurationName and IsCurrentConfiguration properties under its own owner
    /// type, and these registrations do not collide.
    /// </summary>
    public abstract class ATemplateVM<T> : AVM<T>, ITemplateVM
    {
        #region Properties
        public long ID
        {
            get { return (long)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }
        /// <summary>
        /// The default is cast to long because a dependency property's default value must match its
        /// declared type exactly; an int 0 would throw when the property is registered.
        /// </summary>
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register("ID", typeof(long), typeof(ATemplateVM<T>), new UIPropertyMetadata((long)0));

        public string ConfigurationName
        {
            get { return (string)GetValue(ConfigurationNameProperty); }
            set { SetValue(ConfigurationNameProperty, value); }
        }
        public static readonly DependencyProperty ConfigurationNameProperty =
            DependencyProperty.Register("ConfigurationName", typeof(string), typeof(ATemplateVM<T>), new UIPropertyMetadata(""));

        public bool IsCurrentConfiguration
        {
            get { return (bool)GetValue(IsCurrentConfigurationProperty); }
            set { SetValue(IsCurrentConfigurationProperty, value); }
        }
        /// <summary>
        /// A template is not the current configuration until this flag is set.
        /// </summary>
        public static readonly DependencyProperty IsCurrentConfigurationProperty =
            DependencyProperty.Register("IsCurrentConfiguration", typeof(bool), typeof(ATemplateVM<T>), new UIPropertyMetadata(false));
        #endregion
    }
}
