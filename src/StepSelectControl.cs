/*
 * Lets the user name a task and pick its actions from a two-level tree of categories and action
 * leaves, each leaf tagged with the action type to create. The (bool, Task) constructor builds the
 * tree and either restores a task's checked actions and name or proposes a free default name;
 * OnLoad then expands and focuses it. Check handlers keep the choice consistent: a power or
 * organizer action excludes every other action, and any cleanup action disables the power and
 * organizer actions, with disabled leaves greyed and refusing selection and checks. ChoosedActions
 * turns the checked leaves into new action instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
	public class StepSelectControl : UserControl
	{
		#region UI controls

		/// <summary>
		/// Category captions; drawing, matching and the enable rules compare node text against
		/// these case-insensitively, so renaming one changes every place that finds the category.
		/// </summary>
		private const string POWER_ACTIONS = "Power actions";
		private const string ORGANIZER = "Organizer";
		private const string FS_CLEAN_UP = "File System cleanup";
		private const string WE_CLEAN_UP = "Windows Explorer cleanup";
		private const string SYSTEM_CLEAN_UP = "System cleanup";
		private const string SKYPE_CLEAN_UP = "Skype cleanup";
		private const string IE_CLEAN_UP = "Internet Explorer cleanup";
		private const string FIREFOX_CLEAN_UP = "Firefox cleanup";
		private const string CHROME_CLEAN_UP = "Google Chrome cleanup";

		private System.ComponentModel.IContainer components;

		private TextBox txtTaskName;
		private Label lblTaskName;
		private Label lblActions;
		/// <summary>
		/// Owner-drawn: category rows are painted in tvwActions_DrawNode, while leaves use default
		/// drawing.
		/// </summary>
		private CustomTreeView tvwActions;

		/// <summary>
		/// Base for generated names; GenerateDefaultTaskName also writes the same word directly in
		/// its numbered form.
		/// </summary>
		private const string DEFAULT_TASK_NAME = "Default";

		#endregion

		private bool _isEdit = false;
		/// <summary>
		/// Stays false until OnLoad finishes, so checks made while restoring a task in the
		/// constructor raise no warning from tvwActions_BeforeCheck.
		/// </summary>
		private bool _onLoadPerformed = false;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			    components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.lblActions = new System.Windows.Forms.Label();
            this.tvwActions = new AdvancedSchedulePro.CustomTreeView();
            this.SuspendLayout();
            // 
            // txtTaskName
            // 
            this.txtTaskName.Location = new System.Drawing.Point(3, 24);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(365, 21);
            this.txtTaskName.TabIndex = 5;
            this.txtTaskName.Text = "Default";
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Location = new System.Drawing.Point(0, 5);
            this.lblTaskName.Margin = new System.Windows.Forms.Padding(3);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(71, 13);
            this.lblTaskName.TabIndex = 3;
            this.lblTaskName.Text = "Task Name";
            // 
            // lblActions
            // 
            this.lblActions.AutoSize = true;
            this.lblActions.Location = new System.Drawing.Point(0, 59);
            this.lblActions.Margin = new System.Windows.Forms.Padding(3, 11, 3, 0);
            this.lblActions.Name = "lblActions";
            this.lblActions.Size = new System.Drawing.Size(48, 13);
            this.lblActions.TabIndex = 7;
            this.lblActions.Text = "Actions";
            // 
            // tvwActions
            // 
            this.tvwActions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.tvwActions.CheckBoxes = true;
            this.tvwActions.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvwActions.Location = new System.Drawing.Point(3, 75);
            this.tvwActions.Name = "tvwActions";
            this.tvwActions.ShowLines = false;
            this.tvwActions.ShowPlusMinus = false;
            this.tvwActions.Size = new System.Drawing.Size(365, 339);
            this.tvwActions.TabIndex = 10;
            this.tvwActions.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwActions_BeforeCheck);
            this.tvwActions.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwActions_AfterCheck);
            this.tvwActions.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvwActions_DrawNode);
            this.tvwActions.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwActions_BeforeSelect);
            // 
            // StepSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.tvwActions);
            this.Controls.Add(this.lblActions);
            this.Controls.Add(this.txtTaskName);
            this.Controls.Add(this.lblTaskName);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "StepSelectControl";
            this.Size = new System.Drawing.Size(373, 419);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Only leaves under top-level nodes are read; each checked leaf yields a fresh instance
		/// from its type's public parameterless constructor, so every get returns new objects in
		/// tree order, and a type lacking that constructor makes GetConstructor return null and
		/// Invoke throw.
		/// </summary>
		public List<ActionBase> ChoosedActions
		{
			get
			{
				var choosedActions = new List<ActionBase>();
				foreach (TreeNode node in tvwActions.Nodes)
				{
					foreach (TreeNode tNode in node.Nodes)
					{
						if (tNode.Checked)
						{
							NInfo info = (NInfo)tNode.Tag;
							Type type = info.Type;
							var constructor = type.GetConstructor(new Type[0]);
							ActionBase action = (ActionBase)constructor.Invoke(new object[0]);
							choosedActions.Add(action);
						}
					}
				}
				return choosedActions;
			}
			set
			{
				// Only checks: a leaf is checked when some action has exactly its runtime type,
				// not a subclass, and leaves already checked are never cleared; a null list throws
				// at the inner foreach.
				var actions = value;
				foreach (TreeNode node in tvwActions.Nodes)
				{
					foreach (TreeNode tNode in node.Nodes)
					{
						foreach (var action in actions)
						{
							NInfo info = (NInfo)tNode.Tag;
							Type type = info.Type;
							if (action.GetType() == type)
							{
								tNode.Checked = true;
							}
						}
					}
				}
			}
		}

		public StepSelectControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// SetupActions must run before ChoosedActions is set, since the setter matches against the
		/// leaves' tags.
		/// </summary>
		public StepSelectControl(bool isEdit, Task task)
			: this()
		{
			SetupActions();
			this._isEdit = isEdit;
			// Editing restores the task's actions and name; a new task gets a default name that no
			// existing task uses.
			if (isEdit)
			{
				ChoosedActions = task.Actions;
				txtTaskName.Text = task.Name;
			}
			else
			{
				txtTaskName.Text = GenerateDefaultTaskName();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Nodes[0] assumes SetupActions has run; with only the parameterless constructor the
			// tree is empty and this indexing throws.
			tvwActions.ExpandAll();
			tvwActions.SelectedNode = tvwActions.Nodes[0];
			// Focusing and selecting the name lets typing replace it at once.
			txtTaskName.Focus();
			txtTaskName.SelectAll();
			_onLoadPerformed = true;
		}

		#region UI stuff

		private void SetupActions()
		{
			// Clears first so the tree holds exactly the categories added below.
			tvwActions.Nodes.Clear();

			// Cancelling every collapse keeps the tree fully expanded, matching ShowPlusMinus
			// being off.
			tvwActions.BeforeCollapse += (t, e1) => { e1.Cancel = true; };

			TreeNode tnode = null;

			#region Power actions

			tnode = tvwActions.Nodes.Add(POWER_ACTIONS);
			// Every leaf starts enabled; its NInfo carries the type ChoosedActions instantiates
			// and the enabled flag the check rules toggle.
			tnode.Nodes.Add("Shutdown").Tag = new NInfo(typeof(ShutdownAction), true);
			tnode.Nodes.Add("Restart").Tag = new NInfo(typeof(RestartAction), true);
			tnode.Nodes.Add("Logoff").Tag = new NInfo(typeof(LogoffAction), true);
			tnode.Nodes.Add("Sleep").Tag = new NInfo(typeof(StandByAction), true);
			tnode.Nodes.Add("Hibernate (deep sleep)").Tag = new NInfo(typeof(HibernateAction), true);
			tnode.Nodes.Add("Lock").Tag = new NInfo(typeof(LockAction), true);
			tnode.Nodes.Add("Turn display off").Tag = new NInfo(typeof(TurnDisplayOffAction), true);

			#endregion

			#region Organizer

			tnode = tvwActions.Nodes.Add(ORGANIZER);
			tnode.Nodes.Add("Alarm Clock, Reminder").Tag = new NInfo(typeof(AlarmClockAction), true);

			#endregion

			#region File System cleanup

			tnode = tvwActions.Nodes.Add(FS_CLEAN_UP);
			tnode.Nodes.Add("Wipe files and folders").Tag = new NInfo(typeof(FSWipeFilesAction), true);
			tnode.Nodes.Add("Wipe free space").Tag = new NInfo(typeof(FSWipeFreeSpaceAction), true);
			tnode.Nodes.Add("Empty Recycle Bin").Tag = new NInfo(typeof(EmptyRecycleBinAction), true);

			#endregion

			#region Windows Explorer cleanup

			tnode = tvwActions.Nodes.Add(WE_CLEAN_UP);
			tnode.Nodes.Add("Search and printer port lists").Tag = new NInfo(typeof(OtherExplorerMRUsAction), true);

			#endregion

			#region System cleanup

			tnode = tvwActions.Nodes.Add(SYSTEM_CLEAN_UP);
			tnode.Nodes.Add("Clipboard").Tag = new NInfo(typeof(ClipboardAction), true);
			tnode.Nodes.Add("DNS cache").Tag = new NInfo(typeof(DNSCacheAction), true);
			tnode.Nodes.Add("Font cache").Tag = new NInfo(typeof(FontCacheAction), true);
			tnode.Nodes.Add("Network passwords").Tag = new NInfo(typeof(NetworkPasswordsAction), true);
			tnode.Nodes.Add("Windows error reports").Tag = new NInfo(typeof(WindowsErrorReportingAction), true);
			tnode.Nodes.Add("Windows log files").Tag = new NInfo(typeof(WindowsLogFilesAction), true);

			#endregion

			#region Skype cleanup

			tnode = tvwActions.Nodes.Add(SKYPE_CLEAN_UP);
			tnode.Nodes.Add("Chat sync files").Tag = new NInfo(typeof(DeleteChatSyncFilesAction), true);

			#endregion

			#region Internet Explorer cleanup

			tnode = tvwActions.Nodes.Add(IE_CLEAN_UP);
			tnode.Nodes.Add("Temporary Internet files").Tag = new NInfo(typeof(IE_TemporaryInternetFilesAction), true);
			tnode.Nodes.Add("index.dat files").Tag = new NInfo(typeof(IE_IndexDatFilesAction), true);
			tnode.Nodes.Add("Autocomplete form history").Tag = new NInfo(typeof(IE_AutocompleteFormHistoryAction), true);
			tnode.Nodes.Add("Cookies").Tag = new NInfo(typeof(IE_CookiesAction), true);
			tnode.Nodes.Add("History").Tag = new NInfo(typeof(IE_HistoryAction), true);
			tnode.Nodes.Add("Last download location").Tag = new NInfo(typeof(IE_LastDownloadLocationAction), true);
			tnode.Nodes.Add("Recently typed URLs").Tag = new NInfo(typeof(IE_RecentlyTypedURLsAction), true);
			tnode.Nodes.Add("Saved passwords").Tag = new NInfo(typeof(IE_SavedPasswordsAction), true);

			#endregion

			#region Firefox cleanup

			tnode = tvwActions.Nodes.Add(FIREFOX_CLEAN_UP);
			tnode.Nodes.Add("Cookies").Tag = new NInfo(typeof(FF_CookiesAction), true);
			tnode.Nodes.Add("Download history").Tag = new NInfo(typeof(FF_DownloadHistoryAction), true);
			tnode.Nodes.Add("Internet cache").Tag = new NInfo(typeof(FF_InternetCacheAction), true);
			tnode.Nodes.Add("Saved form information").Tag = new NInfo(typeof(FF_SavedFormInformationAction), true);
			tnode.Nodes.Add("Saved passwords").Tag = new NInfo(typeof(FF_SavedPasswordsAction), true);

			#endregion

			#region Google Chrome cleanup

			tnode = tvwActions.Nodes.Add(CHROME_CLEAN_UP);
			tnode.Nodes.Add("Internet history").Tag = new NInfo(typeof(GH_InternetHistoryAction), true);
			tnode.Nodes.Add("Cookies").Tag = new NInfo(typeof(GH_CookiesAction), true);
			tnode.Nodes.Add("Download history").Tag = new NInfo(typeof(GH_DownloadHistoryAction), true);
			tnode.Nodes.Add("Internet cache").Tag = new NInfo(typeof(GH_InternetCacheAction), true);
			tnode.Nodes.Add("Media cache").Tag = new NInfo(typeof(GH_MediaCacheAction), true);
			tnode.Nodes.Add("Saved passwords").Tag = new NInfo(typeof(GH_SavedPasswordsAction), true);
			tnode.Nodes.Add("Compact databases").Tag = new NInfo(typeof(GH_CompactDatabasesAction), true);

			#endregion
		}

		public string GetTaskName()
		{
			string taskName = txtTaskName.Text;
			return taskName;
		}

		private bool GetNodeEnabled(TreeNode node)
		{
			// Category nodes have no NInfo tag, so the cast yields null, the property access
			// throws and is caught, and they always count as enabled.
			bool ret = true;
			try
			{
				NInfo info = (NInfo)node.Tag;
				ret = info.Enabled;
			}
			catch
			{
			}
			return ret;
		}

		/// <summary>
		/// Only for leaves: a node without an NInfo tag throws here. Disabled leaves turn grey, and
		/// the flag is what the Before handlers consult.
		/// </summary>
		private void SetNodeEnabled(TreeNode node, bool enabled)
		{
			node.ForeColor = enabled ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
			NInfo info = (NInfo)node.Tag;
			info.Enabled = enabled;
		}

		/// <summary>
		/// Matches top-level captions case-insensitively and returns the leaves of each match in
		/// tree order; an unknown category or an empty list adds nothing.
		/// </summary>
		private List<TreeNode> GetActionNodesByCategories(string[] categories)
		{
			List<TreeNode> nodes = new List<TreeNode>();
			foreach (TreeNode node in tvwActions.Nodes)
			{
				bool choose = false;
				foreach (string cat in categories)
				{
					if (node.Text.ToLower() == cat.ToLower())
					{
						choose = true;
						break;
					}
				}

				if (choose)
				{
					foreach (TreeNode tNode in node.Nodes)
					{
						nodes.Add(tNode);
					}
				}
			}
			return nodes;
		}

		#endregion

		/// <summary>
		/// Tries Default, then Default (1), Default (2) and so on, comparing exactly and
		/// case-sensitively against all tasks of the main form; with Default and Default (1) taken
		/// it returns Default (2).
		/// </summary>
		private string GenerateDefaultTaskName()
		{
			string taskName = DEFAULT_TASK_NAME;
			var tasks = MainForm.GetInstance().Tasks;
			int defaultNum = 0;
			// generate default task name
			bool exists = false;
			string defaultNameToCheck = DEFAULT_TASK_NAME;
			do
			{
				exists = false;
				foreach (var existentTask in tasks)
				{
					if (existentTask.Name == defaultNameToCheck)
					{
						exists = true;
						break;
					}
				}
				if (!exists) break;
				defaultNum++;
				defaultNameToCheck = string.Format("Default ({0})", defaultNum);
			} while (exists);
			taskName = defaultNameToCheck;
			return taskName;
		}

		/// <summary>
		/// Only category rows are painted by hand, with a 16-pixel icon at x 2 and bold blue text
		/// at x 20; every leaf falls through to default drawing.
		/// </summary>
		private void tvwActions_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			if (e.Node.Text.ToLower() == POWER_ACTIONS.ToLower())
			{
				// Drawn at a fixed y of 0, unlike the other categories, which use the node's own
				// top.
				e.Graphics.DrawImage(Properties.Resources.PowerIcon, 2, 0, 16, 16);
				e.Graphics.DrawString(POWER_ACTIONS, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, 0);
			}
			else if (e.Node.Text.ToLower() == ORGANIZER.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.OrganizerIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(ORGANIZER, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else if (e.Node.Text.ToLower() == FS_CLEAN_UP.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.FSIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(FS_CLEAN_UP, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else if (e.Node.Text.ToLower() == WE_CLEAN_UP.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.WindowsExplorerIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(WE_CLEAN_UP, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else if (e.Node.Text.ToLower() == SYSTEM_CLEAN_UP.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.SystemIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(SYSTEM_CLEAN_UP, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else if (e.Node.Text.ToLower() == SKYPE_CLEAN_UP.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.SkypeIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(SKYPE_CLEAN_UP, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else if (e.Node.Text.ToLower() == IE_CLEAN_UP.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.IEIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(IE_CLEAN_UP, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else if (e.Node.Text.ToLower() == FIREFOX_CLEAN_UP.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.FFIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(FIREFOX_CLEAN_UP, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else if (e.Node.Text.ToLower() == CHROME_CLEAN_UP.ToLower())
			{
				int top = e.Node.Bounds.Y;
				e.Graphics.DrawImage(Properties.Resources.GHIcon, 2, top - 1, 16, 16);
				e.Graphics.DrawString(CHROME_CLEAN_UP, new System.Drawing.Font("Verdana", 8.0f, FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(19, 109, 236)), 20, top);
			}
			else
			{
				e.DrawDefault = true;
			}
		}

		private void tvwActions_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Checking a category sets all its leaves the same way; each leaf change passes
			// through BeforeCheck and AfterCheck, so disabled leaves keep their state.
			if (e.Node.Parent == null)
			{
				foreach (TreeNode subNode in e.Node.Nodes)
				{
					subNode.Checked = e.Node.Checked;
				}
			}
			TreeNode pNode = e.Node.Parent;
			if (pNode != null)
			{
				// A power or organizer leaf is exclusive: checking it disables every other leaf in
				// all categories, and unchecking it re-enables them all. Example: checking Restart
				// greys Shutdown, Sleep and every cleanup leaf.
				if (pNode.Text.ToLower() == POWER_ACTIONS.ToLower() || pNode.Text.ToLower() == ORGANIZER.ToLower())
				{
					var nodes = GetActionNodesByCategories(new string[] { POWER_ACTIONS, ORGANIZER, FS_CLEAN_UP, WE_CLEAN_UP, SYSTEM_CLEAN_UP, SKYPE_CLEAN_UP, IE_CLEAN_UP, FIREFOX_CLEAN_UP, CHROME_CLEAN_UP });
					foreach (var node in nodes)
					{
						if (node != e.Node)
						{
							SetNodeEnabled(node, !e.Node.Checked);
						}
					}
				}
				if (pNode.Text.ToLower() == FS_CLEAN_UP.ToLower()
					|| pNode.Text.ToLower() == WE_CLEAN_UP.ToLower()
					|| pNode.Text.ToLower() == SYSTEM_CLEAN_UP.ToLower()
					|| pNode.Text.ToLower() == SKYPE_CLEAN_UP.ToLower()
					|| pNode.Text.ToLower() == IE_CLEAN_UP.ToLower()
					|| pNode.Text.ToLower() == FIREFOX_CLEAN_UP.ToLower()
					|| pNode.Text.ToLower() == CHROME_CLEAN_UP.ToLower()
					)
				{
					// Cleanup leaves share one rule: power and organizer leaves stay disabled
					// while at least one cleanup leaf anywhere is checked, and are re-enabled when
					// the last one is unchecked.
					var nodes = GetActionNodesByCategories(new string[] { FS_CLEAN_UP, WE_CLEAN_UP, SYSTEM_CLEAN_UP, SKYPE_CLEAN_UP, IE_CLEAN_UP, FIREFOX_CLEAN_UP, CHROME_CLEAN_UP });
					bool cleanUpChecked = GetNodeChecked(nodes);

					var powerAndOrganizerNodes = GetActionNodesByCategories(new string[] { POWER_ACTIONS, ORGANIZER });
					SetNodesEnabled(powerAndOrganizerNodes, !cleanUpChecked);
				}
			}
		}

		/// <summary>
		/// True as soon as one node is checked; false for an empty list.
		/// </summary>
		private bool GetNodeChecked(List<TreeNode> nodes)
		{
			bool ret = false;
			foreach (TreeNode node in nodes)
			{
				if (node.Checked)
				{
					ret = true;
					break;
				}
			}
			return ret;
		}

		private void SetNodesEnabled(List<TreeNode> nodes, bool enabled)
		{
			foreach (TreeNode node in nodes)
			{
				SetNodeEnabled(node, enabled);
			}
		}

		/// <summary>
		/// Disabled leaves cannot be selected; category nodes always can, since GetNodeEnabled
		/// treats them as enabled.
		/// </summary>
		private void tvwActions_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			bool enabled = GetNodeEnabled(e.Node);
			e.Cancel = !enabled;
		}

		private void tvwActions_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			bool enabled = GetNodeEnabled(e.Node);
			e.Cancel = !enabled;

			// The warning fires only after load, when the Wipe free space leaf goes from unchecked
			// to checked; it is informational and does not itself cancel the check.
			bool checkWipeFreeSpace = e.Node.Parent != null && e.Node.Text.ToLower() == "Wipe free space".ToLower();
			if (_onLoadPerformed)
			{
				if (checkWipeFreeSpace && !e.Node.Checked)
				{
					MessageBox.Show(string.Format("\"Wipe free space\" option will significantly increase the cleaning time.\r\nWe recommend to disable this option for normal usage", Environment.NewLine), "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// Per-leaf tag: the action type to instantiate and a mutable enabled flag shared by the
		/// check and select handlers.
		/// </summary>
		public class NInfo
		{
			public Type Type { get; set; }

			public bool Enabled { get; set; }

			public NInfo(Type type, bool enabled)
			{
				Type = type;
				Enabled = enabled;
			}
		}
	}
}
