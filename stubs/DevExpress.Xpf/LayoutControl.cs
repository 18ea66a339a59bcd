// Stand-in for DevExpress's WPF layout control, which no registry here serves: a GroupBox that
// stacks the children given in XAML. On Windows with DevExpress installed, the real
// DevExpress.Wpf.LayoutControl package takes the place of this assembly.
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.LayoutControl
{
	public enum LayoutGroupView
	{
		GroupBox
	}

	[ContentProperty("Children")]
	public class LayoutGroup : GroupBox
	{
		private readonly StackPanel Panel = new StackPanel();

		public LayoutGroup()
		{
			Content = Panel;
		}

		public UIElementCollection Children { get { return Panel.Children; } }
		public LayoutGroupView View { get; set; }

		public Orientation Orientation
		{
			get { return Panel.Orientation; }
			set { Panel.Orientation = value; }
		}
	}

	public class LayoutControl : LayoutGroup
	{
	}
}
