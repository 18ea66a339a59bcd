/*
 * Start page control that shows recently opened items in a DevExpress grid and a list of videos
 * loaded in the background. The constructor starts two tasks: one animates an "Initializing" text
 * while Loading is true, and the other runs Video.LoadVideos. When loading completes, the callback
 * clears Loading, waits for the animation task, then shows either the error text or the video
 * list. On the first runtime load, the control reads the recent list and hooks the window's
 * Closing event so the list is saved on exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Xml.Schema;
using DevExpress.Xpf.Grid;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Services;
using Google.Apis.YouTube.v3.Data;
using Google.Apis.YouTube.v3;

namespace StartPage
{
	/// <summary>
	/// Interaction logic for ucStartPage.xaml
	/// </summary>
	public partial class ucStartPage : UserControl
	{
		public Recent Recent { get; private set; } = new Recent();
		public ucStartPage()
		{
			InitializeComponent();

			// The greeting uses the entry assembly's AssemblyTitleAttribute; without one (or in the
			// designer) the title is empty.
			lgWelcome.Header = string.Format(Properties.Resources.WelComeTo_F1, Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyTitleAttribute>()?.Title);

			tbInfo.Visibility = Visibility.Visible;
			Task lRefreshUI = new Task(LBW_DoWork);
			lRefreshUI.Start();
			lRefreshUI.GetAwaiter();

			Task<IList<Video>> lLoad = new Task<IList<Video>>(Video.LoadVideos);
			lLoad.Start();
			// The awaiter continuation resumes on the captured UI context, so it can touch tbInfo
			// and listBox directly. It spins until the animation loop has seen Loading as false
			// and exited.
			lLoad.GetAwaiter().OnCompleted(() =>
			{
				Loading = false;
				do { }
				while (!lRefreshUI.IsCompleted);

				// An Id of "Error" marks the single entry that Video.LoadVideos returns after an
				// exception; its Description holds the message.
				if (lLoad.Result.FirstOrDefault() != null && lLoad.Result.FirstOrDefault().Id.Equals("Error"))
				{
					tbInfo.Text = lLoad.Result.FirstOrDefault().Description;
					return;
				}

				tbInfo.Visibility = Visibility.Collapsed;
				listBox.ItemsSource = lLoad.Result;
			});

			gcRecents.ItemsSource = Recent;
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			Recent.Save();
		}

		private void LBW_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			string lText = "Initializing";
			tbInfo.Text = lText.PadLeft(lText.Length + e.ProgressPercentage, '.');
		}

		private void LBW_DoWork()
		{
			int progress = 0;
			// Each visible pass shows "Initializing" followed by 0 to 5 dots and waits 500 ms; for
			// example, progress 3 gives "Initializing...".
			while (Loading)
			{
				if (IsVisible)
				{
					Dispatcher.BeginInvoke(new Action(() =>
					{
						string lText = "Initializing";
						tbInfo.Text = lText.PadRight(lText.Length + progress, '.');
						
					}));
					System.Threading.Thread.Sleep(500);

					if (++progress > 5)
					{
						progress = 0;
					}

				}
			}
		}


		private void sp_Loaded(object sender, RoutedEventArgs e)
		{
			if (!DesignerProperties.GetIsInDesignMode(this))
			{
				Window lWindow = Window.GetWindow(this);
				Recent.Read();
				lWindow.Closing += Window_Closing;
				// Unsubscribing means the list is read and Closing is hooked only on the first
				// load, even if the control is loaded again.
				Loaded -= sp_Loaded;
			}
		}

		public Action<UnitOfInformation> OpenUnitOfInformation { get; set; }

		private void TableView_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
		{
			// gcRecents is passed as the command target, and OpenCommand uses it to find the
			// selected entry.
			Recent.Open.Execute(null, gcRecents);
		}

		private void TableView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{

		}

		/// <summary>
		/// Volatile because the animation task reads this flag while the load callback clears it on
		/// another thread.
		/// </summary>
		volatile bool Loading = true;
	}
}
