/*
 * Wraps a category DTO as a node of a bindable tree with a caption, description, type and child
 * collection. The DTO constructor builds the known children recursively. Children not yet loaded
 * are fetched from DataFacade when IsSelected changes on a node that has none. The parent is not
 * set while building and is loaded only when LoadParent is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AlraNix.DTO;
using AlraNix.Enum;
using WelnoRo.DataAccess;
using WelnoRo.LanguageManager;

namespace WelnoRo.ViewModel.Common {
    public class CategoryVM : AVM<CategorieDTO> {
        #region Static
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(String), typeof(CategoryVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(String), typeof(CategoryVM), new UIPropertyMetadata("Empty"));

        public static readonly DependencyProperty ParentProperty = DependencyProperty.Register("Parent", typeof(CategoryVM), typeof(CategoryVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(Boolean), typeof(CategoryVM), new UIPropertyMetadata(false));

        /// <summary>
        /// The callback runs on every change of IsSelected, when deselecting as well as selecting.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(Boolean), typeof(CategoryVM), new UIPropertyMetadata(false, IsSelectedChangedCallback));

        /// <summary>
        /// Registered with a null default and filled in the constructor, so each instance gets its
        /// own collection instead of sharing one default.
        /// </summary>
        public static readonly DependencyProperty ChildrenProperty = DependencyProperty.Register("Children", typeof (ObservableCollection<CategoryVM>), typeof (CategoryVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(CategoryType), typeof(CategoryVM), new UIPropertyMetadata(CategoryType.NoCateory));

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(String), typeof(CategoryVM), new UIPropertyMetadata("Unknown"));

        public static readonly DependencyProperty CategoryIDProperty = DependencyProperty.Register("CategoryID", typeof(Int64), typeof(CategoryVM), new UIPropertyMetadata((Int64)0));
        #endregion

        #region Constructor
        public CategoryVM() {
            Parent = null;
            Children = new ObservableCollection<CategoryVM>();
        }

        public CategoryVM(CategorieDTO pCat) : this() {
            // A null DTO is rejected up front, since every later step reads it.
            if (pCat == null)
                throw new ArgumentNullException("pCat");
            DataTransferObject = pCat;
            CategoryID = pCat.ID;
            Description = pCat.Description;
            if (pCat.Children != null) {
                // Each child is built through this same constructor, so the whole DTO subtree
                // becomes VMs at once; their Parent stays null.
                foreach (CategorieDTO child in pCat.Children) {
                    Children.Add(new CategoryVM(child));
                }
            }
            Name = pCat.Name;
            Type = pCat.CategoryType;
            // Set after Name and Type because the lookup receives this instance.
            Caption = LanguageManager.LanguageManager.GetCaptionFromCategory(this);
        }
        #endregion

        #region Properties
        public String Caption {
            get { return (String)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public String Description {
            get { return (String)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public CategoryVM Parent {
            get { return (CategoryVM)GetValue(ParentProperty); }
            set { SetValue(ParentProperty, value); }
        }

        public Boolean IsExpanded {
            get { return (Boolean)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public Boolean IsSelected {
            get { return (Boolean)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private static void IsSelectedChangedCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE) {
            CategoryVM Category = pD as CategoryVM;
            if (Category == null)
                return;

            // Loads children only while the list is empty. For example, a leaf whose lookup
            // returns an empty list still has a count of 0, so it queries DataFacade again on each
            // later select or deselect.
            if (Category.Children != null && Category.Children.Count < 1) {
                Category.SetChilden(DataFacade.Instance.GetChildren(Category.DataTransferObject));
            }
        }

        public ObservableCollection<CategoryVM> Children {
            get { return (ObservableCollection<CategoryVM>)GetValue(ChildrenProperty); }
            set { SetValue(ChildrenProperty, value); }
        }

        public CategoryType Type {
            get { return (CategoryType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public String Name {
            get { return (String)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public Int64 CategoryID {
            get { return (Int64)GetValue(CategoryIDProperty); }
            set { SetValue(CategoryIDProperty, value); }
        }
        #endregion

        #region Methods
        public override string ToString() {
            return Name;
        }

        public void LoadParent() {
            // Replaces Parent with whatever the data layer returns for the wrapped DTO.
            Parent = DataFacade.Instance.LoadCategegoryParent(DataTransferObject);
        }

        public void SetChilden(List<CategoryVM> pList) {
            // Clears and refills the existing collection instead of assigning a new one, so
            // bindings to Children see the change as collection notifications; a null list throws
            // at the foreach after the clear has already run.
            Children.Clear();
            foreach (CategoryVM child in pList) {
                Children.Add(child);
            }
        }
        #endregion
    }
}
