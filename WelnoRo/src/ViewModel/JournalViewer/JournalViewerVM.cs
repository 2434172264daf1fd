using AlraNix.DTO;
using WelnoRo.ViewModel.Common;
using WelnoRo.ViewModel.JournalViewer.CategoryFilter;
using System;
using System.Windows;

namespace WelnoRo.ViewModel.JournalViewer
{
	/// <summary>
	/// The journal viewer view model.
	/// </summary>
	public class JournalViewerVM : MainViewModel
	{
		/// <summary>
		/// currently viewed journal.
		/// </summary>
		public static readonly DependencyProperty CurrentJournalProperty = DependencyProperty.Register(
			"CurrentJournal"
			, typeof(JournalVM)
			, typeof(JournalViewerVM)
			, new UIPropertyMetadata(null)
		);

		/// <summary>
		/// category filter.
		/// </summary>
		public static readonly DependencyProperty CategoryFilterProperty = DependencyProperty.Register(
			"CategoryFilter"
			, typeof(CategoryFilterVM)
			, typeof(JournalViewerVM)
			, new UIPropertyMetadata(null)
			);

		/// <summary>
		/// Initializes a new instance of the JournalViewerVM class.
		/// </summary>
		public JournalViewerVM()
			: base("ModuleName_JournalViewer")
		{
			CurrentJournal = new JournalVM();
			CategoryFilter = new CategoryFilterVM();
			this.InitEventHandler();
		}

		/// <summary>
		/// Initializes a new instance of the JournalViewerVM class.
		/// </summary>
		/// <param name="pJournal">journal to view</param>
		public JournalViewerVM(JournalDTO pJournal) : this()
		{
			this.CurrentJournal = new JournalVM(pJournal, new ElectronicCashRegisterVM());
		}

		/// <summary>
		/// Gets or sets currently viewed journal.
		/// </summary>
		public JournalVM CurrentJournal
		{
			get { return (JournalVM)GetValue(CurrentJournalProperty); }
			set { SetValue(CurrentJournalProperty, value); }
		}

		/// <summary>
		/// Gets the category filter model.
		/// </summary>
		public CategoryFilterVM CategoryFilter
		{
			get { return (CategoryFilterVM)GetValue(CategoryFilterProperty); }
			set { SetValue(CategoryFilterProperty, value); }
		}

		#region InitEventHandler

		/// <summary>
		/// init category selection handler.
		/// </summary>
		private void InitEventHandler()
		{
			// init event handler for category selection
			this.CategoryFilter.SelectedCategoryChanged += this.SelectedCategoryChanged;
		}

		#endregion InitEventHandler

		private void SelectedCategoryChanged(object pSender, CategoryFilterVM.SelectedCategoryChangedEventArgs pArgs)
		{
			this.CurrentJournal.FilterByCategory(pArgs.NewSelection);
		}

		#region Public methods

		/// <summary>
		/// sets the current viewed journal
		/// </summary>
		/// <param name="pSelectedJournal">journal view model</param>
		public void SetJournal(JournalVM pSelectedJournal)
		{
			if ((pSelectedJournal.Receipts == null || pSelectedJournal.Receipts.Count < 1) && pSelectedJournal.FileInfo != null && !String.IsNullOrEmpty(pSelectedJournal.FileInfo.Name))
			{
				pSelectedJournal.LoadJournal(true);
			}

			CurrentJournal = pSelectedJournal;
		}

		#endregion Public methods
	}
}
