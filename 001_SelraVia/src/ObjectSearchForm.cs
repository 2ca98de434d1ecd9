using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Objects = SelraVia.Core.Objects;

/// <summary>Dialog used for searching for any sky object using any name.</summary>
public sealed partial class ObjectSearchForm : Form {
	// Selected object and internal variables
	private Thread searchThread;
	private bool stopSearch;
	private MagnitudePoint selectedObject;
	// Creates controls and starts the search thread
	/// <summary>Creates an instance of the object search dialog.</summary>
	/// <param name="ExcludeStars">if true, only solar system objects are offered.</param>
	public ObjectSearchForm(bool ExcludeStars) {
		InitializeComponent();
		AppContext.Translator.Translate(this);
		// Entries
		this.typesListBox.Items.Add(new TypeBundle(AppContext.Translator.Translate("Solar System"), typeof(Objects.Sun), typeof(Objects.Moon), typeof(Objects.Planet)), true);
		this.typesListBox.Items.Add(new TypeBundle(AppContext.Translator.Translate("Asteroids"), typeof(Objects.Asteroid)), true);
		this.typesListBox.Items.Add(new TypeBundle(AppContext.Translator.Translate("Comets"),typeof(Objects.Comet)), true);
		// Non solar system stuff
		if(!ExcludeStars) {
			this.typesListBox.Items.Add(new TypeBundle(AppContext.Translator.Translate("DeepSky"), typeof(Objects.DeepSky)), true);
			this.typesListBox.Items.Add(new TypeBundle(AppContext.Translator.Translate("Stars"), typeof(Objects.Star)), true);
			this.typesListBox.Items.Add(new TypeBundle(AppContext.Translator.Translate("Meteors"), typeof(Objects.Meteor)), true);
			this.typesListBox.Items.Add(new TypeBundle(AppContext.Translator.Translate("Satellites"), typeof(Objects.Satellite)), true);
		}
		// Sets the image lists
		this.resultsListView.LargeImageList = this.resultsListView.SmallImageList = SkyModel.ObjectImages;
		// Starts the search thread
		searchThread = new Thread(SearchLoop);
		// The search thread starts once the form's window is shown, so it can read the controls and
		// show its results through Invoke. Its first pass always runs, because count starts at 0
		// and the limit's minimum is 1.
		Shown += (s, e) => searchThread.Start();
	}
	/// <summary>Gets the selected sky object.</summary>
	/// <returns>null if no object is selected or the selected object if available</returns>
	public MagnitudePoint GetSelection() {
		return selectedObject;
	}
	// Handles resizing events
	private void OnRefineToggled(object a,System.EventArgs b) {
		// Sets the size
		resultsPanel.Top=refinePanel.Top+refinePanel.Height;
		// This fills the gap between the refine panel and the search label. With the panel at top
		// 6 and expanded to 121, results start at 127.
		resultsPanel.Height=searchLabel.Top-resultsPanel.Top;
	}
	// Toggles the refine panel
	private void OnRefineClick(object a,System.EventArgs b) {
		refineButton.SetExpanded(!refineButton.IsExpanded());
	}
	// Handles the searches
	private void SearchLoop() {
		// Polls the filters
		string text = string.Empty;
		int count = 0;
		var checkedTypes = new List<Type>();
		// The loop ends only when FormClosing sets stopSearch.
		while(!stopSearch) {
			try {
				// Reads the filters on the UI thread
				string newText = string.Empty;
				int newCount = 0;
				var types = new List<Type>();
				Invoke(new MethodInvoker(() => {
					newText = searchTextBox.Text.Trim();
					newCount = (int)maxResultsUpDown.Value;
					// Gets the types
					foreach(TypeBundle t in typesListBox.CheckedItems) {
						types.AddRange(t.GetTypes());
					}
				}));
				// A refresh runs only when the trimmed text, the limit or the checked types differ
				// from the last pass shown.
				if(text != newText || newCount != count || !types.SequenceEqual(checkedTypes)) {
					// Does the search
					var objs = SkyModel.SearchObjectsOfTypes(newText, types.ToArray());
					// Initializes the list
					var items = new List<ListViewItem>();
					foreach(var o in objs) {
						// The limit ranges from 1 to 50, as set in the designer. With 50, at most
						// 50 items are listed.
						if(items.Count >= newCount)
							break;
						// The image key is the object's runtime type name, so
						// SkyModel.ObjectImages needs a key per class name.
						var i = new ListViewItem(string.Join(StringResources.Lookup(-53525490), AppContext.GetObjectNames(o)), o.GetType().Name) {
							Tag = o
						};
						items.Add(i);
					}
					ShowResults(items.ToArray());
					// Stores the filters once their results are shown, so a pass that fails is
					// run again.
					text = newText;
					count = newCount;
					checkedTypes = types;
				}
				// A pass that throws leaves its filters unstored, so the next poll runs it again. An
				// Invoke on the closing window throws too, and the loop then ends on stopSearch.
			} catch { }
			// Polls ten times a second, leaving the UI thread free between reads.
			Thread.Sleep(100);
		}
	}
	// Sets the resulting objects
	private void ShowResults(ListViewItem[] Items) {
		// Handles synchronization
		if(this.resultsListView.InvokeRequired) {
			// Invoke blocks the search thread until the UI thread has replaced the list.
			Invoke(new ShowResultsDelegate(ShowResults), new object[] { Items });
			return;
		}
		// Does the job
		this.resultsListView.Items.Clear();
		this.resultsListView.Items.AddRange(Items);
		// Changes selections
		if(this.resultsListView.Items.Count > 0) {
			// Selecting the first item raises SelectedIndexChanged, which sets selectedObject
			// before UpdateActions enables Goto.
			this.resultsListView.Items[0].Selected = true;
		}
		UpdateActions();
	}
	// Handles the closing event
	private void ObjectSearchForm_FormClosing(object a,FormClosingEventArgs b) {
		// Stops the search thread
		stopSearch = true;
	}
	// On accept handler
	private void GotoButton_Click(object sender,System.EventArgs e) {
		// Validates selection
		if(resultsListView.SelectedItems.Count > 0) {
			selectedObject = (MagnitudePoint)resultsListView.SelectedItems[0].Tag;
		} else {
			// With nothing selected, the dialog stays open and DialogResult is unchanged.
			return;
		}
		// Closes
		DialogResult = DialogResult.OK;
		Close();
	}
	// On cancel handler
	private void CancelButton_Click(object sender,System.EventArgs e) {
		// Sets to null
		selectedObject = null;
		Close();
	}
	// Handles double clicks
	private void ResultsListView_MouseDoubleClick(object sender,MouseEventArgs e) {
		// Performs the accept action
		GotoButton_Click(sender,new EventArgs());
	}
	// Handles key down
	private void SearchTextBox_KeyDown(object sender, KeyEventArgs e) {
		// Performs the accept action
		if(e.KeyCode == Keys.Return) {
			GotoButton_Click(sender,new EventArgs());
		}
	}
	// Raised when changing the selection
	private void ResultsListView_SelectedIndexChanged(object sender,System.EventArgs e) {
		if(resultsListView.SelectedItems.Count > 0) {
			// Clearing the selection keeps the previous object.
			selectedObject = (MagnitudePoint)resultsListView.SelectedItems[0].Tag;
		}
		UpdateActions();
	}
	// Manages actions
	private void UpdateActions() {
		// Enables the goto button if there is something selected
		gotoButton.Enabled = resultsListView.Items.Count > 0 && resultsListView.SelectedItems.Count > 0;
	}
	private delegate void ShowResultsDelegate(ListViewItem[] Items);
}
