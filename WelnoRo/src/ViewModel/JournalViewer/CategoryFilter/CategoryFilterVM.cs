/*
 * Exposes a category tree and a current selection as WPF dependency properties, and turns every
 * change of the selection into a plain .NET event. On construction it fetches the root category
 * and its direct children through DataFacade. It then wraps the root in an unnamed CategoryVM, so
 * RootCategory.Children holds the real root as its single item.
 */
using System.Collections.ObjectModel;
using System.Windows;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.JournalViewer.CategoryFilter
{
    public class CategoryFilterVM : DependencyObject
    {
        public static readonly DependencyProperty RootCategoryProperty =
            DependencyProperty.Register("RootCategory", typeof(CategoryVM), typeof(CategoryFilterVM), new UIPropertyMetadata(null));

        /// <summary>
        /// Registered with a change callback, which WPF runs only when the new value differs from
        /// the old one.
        /// </summary>
        public static readonly DependencyProperty SelectedCategoryProperty =
            DependencyProperty.Register("SelectedCategory", typeof(CategoryVM), typeof(CategoryFilterVM), new UIPropertyMetadata(null, SelectedCategoryChangedCallback));


        public delegate void SelectedCategoryChangedEvent(object pSender, SelectedCategoryChangedEventArgs pArgs);

        public CategoryFilterVM()
        {
            Init();
        }

        private void Init()
        {
            // RootCategory first holds the real root so its DTO can be used to load the children.
            // It is then swapped for the wrapper, so only the first level below the root is loaded
            // here.
            RootCategory = DataFacade.Instance.GetRootCategorie();
            var root = new CategoryVM { Children = new ObservableCollection<CategoryVM> { RootCategory } };
            RootCategory.SetChilden(DataFacade.Instance.GetChildren(RootCategory.DataTransferObject));
            RootCategory = root;
            // Setting a new CategoryVM runs the change callback, but no handler can be subscribed
            // during construction, so the event reaches no listener.
            SelectedCategory = new CategoryVM();
        }

        public event SelectedCategoryChangedEvent SelectedCategoryChanged;

        public void InvokeSelectedCategoryChanged(SelectedCategoryChangedEventArgs pArgs)
        {
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot cause a null invocation.
            SelectedCategoryChangedEvent handler = SelectedCategoryChanged;
            if (handler != null)
            {
                handler(this, pArgs);
            }
        }

        public CategoryVM RootCategory
        {
            get { return (CategoryVM)GetValue(RootCategoryProperty); }
            set { SetValue(RootCategoryProperty, value); }
        }

        public CategoryVM SelectedCategory
        {
            get
            {
                return (CategoryVM)GetValue(SelectedCategoryProperty);
            }
            set
            {
                SetValue(SelectedCategoryProperty, value);
            }
        }

        /// <summary>
        /// Static callback shared by all instances. It ignores objects that are not a
        /// CategoryFilterVM, and because values are cast with as, anything that is not a CategoryVM
        /// arrives as null.
        /// </summary>
        private static void SelectedCategoryChangedCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            var vm = pD as CategoryFilterVM;
            if (vm == null)
            {
                return;
            }
            var newValue = pE.NewValue as CategoryVM;
            var oldValue = pE.OldValue as CategoryVM;
            vm.InvokeSelectedCategoryChanged(new SelectedCategoryChangedEventArgs { NewSelection = newValue, OldSelection = oldValue });
        }

        public class SelectedCategoryChangedEventArgs
        {
            public CategoryVM NewSelection;
            public CategoryVM OldSelection;
        }
    }
}
