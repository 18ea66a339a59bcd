/*
 * Code-behind for a control showing one Video; the hyperlink handler ignores the link's own Uri
 * and opens the bound Video through Video.Open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Google.Apis.Services;
using Google.Apis.YouTube.v3;
using Google.Apis.YouTube.v3.Data;

namespace StartPage
{
	/// <summary>
	/// Interaction logic for ucVideo.xaml
	/// </summary>
	public partial class ucVideo : UserControl
	{
		public ucVideo()
		{
			InitializeComponent();
		}

		private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
		{
			(DataContext as Video).Open();
		}
	}
}
