/*
 * Keeps a bounded list of recently opened items for a DevExpress grid and stores it as XML strings
 * in user settings. Recent is the BindingList that the grid binds to. Add either refreshes the
 * entry that has the same Path or appends a new one, then evicts the entry with the oldest Time
 * until MaxCount holds. Read fills the list from Settings.Default.Recent before use, and Save
 * writes it back. The three RecentCommand subclasses are routed commands registered on
 * GridControl, and their handlers act on the grid's selected row and on the owning Recent.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using LocalizationExt;

namespace StartPage
{
	public class Recent : BindingList<UnitOfInformation>
	{
		/// <summary>
		/// Upper bound kept by Add(string, string, string); with the default 30, adding a 31st
		/// distinct path removes the entry whose Time is earliest.
		/// </summary>
		public int MaxCount { get; set; } = 30;

		public Recent()
		{
			// Creating each command also registers its handlers for every GridControl; see the
			// RecentCommand constructor.
			Open = new OpenCommand(this);
			Delete = new DeleteCommand(this);
			DeleteAll = new ClearCommand(this);
		}

		public OpenCommand Open { get; private set; }
		public RoutedCommand Delete { get; private set; }
		public RoutedCommand DeleteAll { get; private set; }
		/// <summary>
		/// Called by OpenCommand with the selected entry; returning true refreshes that entry's
		/// Time in the list. It must be set before Open executes.
		/// </summary>
		public Func<UnitOfInformation, bool> OnOpen { get; set; }

		public void Add(string aPath, string aDisplayName)
		{
			Add(aPath, aDisplayName, aPath);
		}
		public void Add(string aPath, string aDisplayName, string aDisplayPath)
		{
			// Entries are matched by Path alone, using ordinal string equality rather than
			// UnitOfInformation.Equals, so re-adding a known path updates it in place instead of
			// duplicating it.
			UnitOfInformation lUoI = this.FirstOrDefault(t => t.Path.Equals(aPath));

			if (lUoI == null)
			{
				lUoI = new UnitOfInformation(aPath, aDisplayName, aDisplayPath);
				Add(lUoI);

				// The new item was stamped with DateTime.Now, so the earliest Time belongs to an
				// older entry; each pass removes one entry until Count is back at MaxCount.
				while (Count > MaxCount)
				{
					DateTime lEarliest = this.Min(t => t.Time);
					UnitOfInformation lRemove = this.FirstOrDefault(t => t.Time == lEarliest);
					if (lRemove != null)
					{
						Remove(lRemove);
					}
				}
			}

			// Runs for new and existing entries alike, so a reopened path takes the latest display
			// name and the newest Time.
			lUoI.DisplayName = aDisplayName;
			lUoI.Time = DateTime.Now;

			// Changing an item's properties raises no list notification, so a full reset makes
			// bound grids re-read Time and DisplayName.
			ResetBindings();
		}

		public void Save()
		{
			// A fresh list replaces the stored one, so entries removed from this collection also
			// disappear from settings.
			Properties.Settings.Default.Recent = new System.Collections.Generic.List<string>();

			foreach (var item in this)
			{
				Properties.Settings.Default.Recent.Add(item.ToXML());
			}
			Properties.Settings.Default.Save();
		}
		public void Read()
		{
			// Replaces the current contents. Entries are appended through the base BindingList
			// Add, so MaxCount is not applied to loaded entries.
			Clear();
			if (Properties.Settings.Default.Recent != null)
			{
				foreach (var item in Properties.Settings.Default.Recent)
				{
					Add(UnitOfInformation.LoadFromXMLString(item));
				}
			}
		}

	}


	/// <summary>
	/// Base for the grid commands: ties each command to its owning Recent and supplies default
	/// handlers that subclasses override.
	/// </summary>
	public abstract class RecentCommand : RoutedUICommand
	{
		protected Recent Owner;
		public RecentCommand(Recent aOwner)
		{
			Owner = aOwner;
			// GetType() returns the concrete subclass, so text and tooltip are looked up on the
			// type that carries the DisplayNameRes attribute.
			Text = GetType().GetDisplayName();
			Tooltip = GetType().GetDescription();
			CommandBinding lBinding = new CommandBinding(this, Execute, CanExecute);
			CommandManager.RegisterClassCommandBinding(typeof(GridControl), lBinding);
		}

		public string Tooltip { get; set; }
		public string IconURI { get; set; }

		public static System.Collections.IList GetDataSource(DataControlBase aControl)
		{
			// Assumes ItemsSource is bound with a plain property path on the control's
			// DataContext; the property of that name is read by reflection and returned as IList,
			// or null if it is not one.
			string lPropertyName = System.Windows.Data.BindingOperations.GetBinding(aControl, DataControlBase.ItemsSourceProperty).Path.Path;
			object lObject = aControl.DataContext;
			return lObject.GetType().GetProperty(lPropertyName).GetValue(lObject, null) as System.Collections.IList;
		}


		public virtual void CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		public virtual void Execute(object target, ExecutedRoutedEventArgs e)
		{
		}
	}


	[DisplayNameRes(typeof(Properties.Resources), "Open")]
	public class OpenCommand : RecentCommand
	{

		public OpenCommand(Recent aOwner) : base(aOwner)
		{
		}

		public override void Execute(object target, ExecutedRoutedEventArgs e)
		{
			// target is the grid the command was raised on, such as gcRecents in ucStartPage's
			// double-click handler.
			UnitOfInformation lUoI = (target as DataControlBase).SelectedItem as UnitOfInformation;
			// When OnOpen reports success, the entry is re-added through the grid's bound Recent,
			// which updates its name and Time.
			if (Owner.OnOpen(lUoI))
			{
				((target as DataControlBase).ItemsSource as Recent).Add(lUoI.Path, lUoI.DisplayName);
			}
		}
		public override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = (sender as DataControlBase).SelectedItem != null;
		}
	}

	[DisplayNameRes(typeof(Properties.Resources), "RemoveFromList")]
	public class DeleteCommand : RecentCommand
	{

		public DeleteCommand(Recent aOwner) : base(aOwner)
		{
		}

		public override void Execute(object target, ExecutedRoutedEventArgs e)
		{
			UnitOfInformation lUoI = (target as DataControlBase).SelectedItem as UnitOfInformation;
			// Removal goes through Owner, the list this command was created for.
			Owner.RemoveAt(Owner.IndexOf(lUoI));
		}
		public override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = (sender as DataControlBase).SelectedItem != null;
		}
	}

	[DisplayNameRes(typeof(Properties.Resources), "ClearList")]
	public class ClearCommand : RecentCommand
	{

		public ClearCommand(Recent aOwner) : base(aOwner)
		{
		}

		public override void Execute(object target, ExecutedRoutedEventArgs e)
		{
			Owner.Clear();
			UnitOfInformation lUoI = (target as DataControlBase).SelectedItem as UnitOfInformation;
			Owner.Remove(lUoI);
		}

		public override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Clearing is offered whenever the owning list has any entry, whether or not a row is
			// selected.
			e.CanExecute = Owner.Count > 0;
		}
	}
}
