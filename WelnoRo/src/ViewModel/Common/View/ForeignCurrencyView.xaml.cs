/*
 * Loads markup holding only an empty group box named Main.
 */
using System.Windows;
using System.Windows.Controls;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.Common.View
{
	public partial class ForeignCurrencyView : UserControl
	{
		public ForeignCurrencyView()
		{
			InitializeComponent();
		}
	}
}
