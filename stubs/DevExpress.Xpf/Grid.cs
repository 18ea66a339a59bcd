// Stand-in for DevExpress's WPF grid control, which no registry here serves: only the members
// StartPage uses, built on WPF's own DataGrid. On Windows with DevExpress installed, the real
// DevExpress.Wpf.Grid package takes the place of this assembly.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol", "DevExpress.Xpf.LayoutControl")]

namespace DevExpress.Xpf.Grid
{
	/// <summary>
	/// Shows its rows in a DataGrid that it holds as its only child, so that commands routed from
	/// the rows reach the bindings registered on the control's class.
	/// </summary>
	public abstract class DataControlBase : Decorator
	{
		protected readonly DataGrid InnerGrid = new DataGrid();

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataControlBase), new PropertyMetadata((aObject, aArgs) => ((DataControlBase)aObject).InnerGrid.ItemsSource = aArgs.NewValue as IEnumerable));

		public DataControlBase()
		{
			Child = InnerGrid;
		}

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public object SelectedItem
		{
			get { return InnerGrid.SelectedItem; }
			set { InnerGrid.SelectedItem = value; }
		}
	}

	public enum AutoGenerateColumnsMode
	{
		None
	}

	public class GridControl : DataControlBase
	{
		public GridControl()
		{
			InnerGrid.AutoGenerateColumns = false;
			InnerGrid.MouseDoubleClick += InnerGrid_MouseDoubleClick;
		}

		public AutoGenerateColumnsMode AutoGenerateColumns { get; set; }
		public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();
		public TableView View { get; set; }

		/// <summary>
		/// Columns and View are set by now: one read-only text column per FieldName, unless the
		/// view allows editing.
		/// </summary>
		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			InnerGrid.IsReadOnly = View != null && !View.AllowEditing;
			foreach (GridColumn lColumn in Columns)
			{
				InnerGrid.Columns.Add(new DataGridTextColumn() { Header = lColumn.FieldName, Binding = new Binding(lColumn.FieldName) });
			}
		}

		private void InnerGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			DataGridRow lRow = ItemsControl.ContainerFromElement(InnerGrid, e.OriginalSource as DependencyObject) as DataGridRow;
			if (lRow != null && View != null)
			{
				SelectedItem = lRow.Item;
				View.RaiseRowDoubleClick(this, new RowDoubleClickEventArgs());
			}
		}
	}

	public class GridColumn
	{
		public string FieldName { get; set; }
	}

	public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);

	public class RowDoubleClickEventArgs : EventArgs
	{
	}

	public class TableView
	{
		public bool AllowEditing { get; set; } = true;
		public bool ShowGroupPanel { get; set; } = true;
		public event RowDoubleClickEventHandler RowDoubleClick;

		internal void RaiseRowDoubleClick(object aSender, RowDoubleClickEventArgs aArgs)
		{
			RowDoubleClick?.Invoke(aSender, aArgs);
		}
	}
}
