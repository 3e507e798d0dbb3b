/*
 * Shows the server's machines and their sessions in a grid, one row per session, with
 * machine-level cells merged across each machine's rows, beside a tree of organizational units
 * built from each machine's OU path. ObjectDataSource1 gets a UserSessionsHelper whose filter is
 * read from the parent UserSessionDefault control and which returns the matching machine session
 * collection. Page_Load sets captions, rebinds on postback, enables the parent's action buttons
 * only while rows are selected, and builds the tree. The row and cell events merge cells,
 * alternate group shading, and turn machine names into postback buttons aimed at an install popup.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;
using Properties = ObtaTia.UserLockLibrary.Properties;
using ObtaTia.DocumentLibrary;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using UserlockWebAdmin.UserSessions;
using ObtaTia.RemoteAccessLibrary;



namespace UserlockWebAdmin.UserSessions.UserControls
{
  public partial class UserSessionsByMachines : UserControlPage
  {
    public string ActionToDo = "none";
    /// <summary>
    /// Set only in ObjectDataSource1_ObjectCreating; HtmlRowPrepared reads it for the first row of
    /// a page, so it depends on data binding having run earlier in the same request.
    /// </summary>
    UserSessionsHelper _UserSessionsHelper;
    /// <summary>
    /// Gives the data source a new helper each time it creates its object. The filter is the index
    /// selected in the parent's SessionFilterComboBox, which GetMachineData maps to a collection.
    /// </summary>
    protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
    {
      UserSessionDefault parent = (Page as UserlockWebAdmin.UserSessions.UserSessionDefault).UserSessionDefault1;
      _UserSessionsHelper = new UserSessionsHelper(UserLockServer, parent.SessionFilterComboBox.SelectedIndex);
      e.ObjectInstance = _UserSessionsHelper;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      OUTitle.Text = GetString("treeListColumnADTree.Caption");
      ((GridViewCommandColumn)UserSessionGridView.Columns[2]).ClearFilterButton.Text = Properties.Resources.Clear;
      UserSessionGridView.Columns["MachineName"].Caption = GetString("colMachineName1.Caption");
      UserSessionGridView.Columns["SessionCount"].Caption = GetString("colSessionCount1.Caption");
      UserSessionGridView.Columns["SessionDisplayName"].Caption = GetString("colSessionDisplayName2.Caption");
      UserSessionGridView.Columns["Building"].Caption = GetString("colBuilding1.Caption");
      UserSessionGridView.Columns["Room"].Caption = GetString("colRoom1.Caption");
      UserSessionGridView.Columns["Ou"].Caption = GetString("colOu1.Caption");
      UserSessionGridView.Columns["LastUser"].Caption = GetString("colLastUser.Caption");
      UserSessionDefault parent = (Page as UserlockWebAdmin.UserSessions.UserSessionDefault).UserSessionDefault1;
      // Ordinary postbacks rebind so the grid reflects current session data; cross-page postbacks
      // skip this.
      if (Page.IsPostBack && !Page.IsCrossPagePostBack)
      {
        UserSessionGridView.DataBind();
      }        
      SetPageLength(UserSessionGridView, parent.GridviewOptions1.NbItemsComboBox.Value);

      // The close, lock, reset and send-popup buttons act on selected sessions, so they are
      // enabled on the client only when at least one row is selected.
      bool hasSelection = !(UserSessionGridView.Selection.Count == 0);
      parent.CloseButton.ClientEnabled = hasSelection;
      parent.LockButton.ClientEnabled = hasSelection;
      parent.ResetButton.ClientEnabled = hasSelection;
      parent.SendPopupButton.ClientEnabled = hasSelection;

      UserSessionGridView = SetStyles(UserSessionGridView);
      this.UnitTreeList = SetStyles(UnitTreeList);
      CreateNodes();
      // Counts the rows on the current page whose SessionKeyName is empty and stores the count in
      // the page's RowsWithoutSelection value; UserSessionGridView_PageIndexChanged repeats this
      // count after a page change.
      int noCheckboxCount = 0;
      foreach (object o in UserSessionGridView.GetCurrentPageRowValues("SessionKeyName"))
      {
        if (o.ToString() == "")
          noCheckboxCount++;
      }
      ((UserLockWebPage)Page).RowsWithoutSelection.Value = noCheckboxCount.ToString();
    }
    protected override Type WinFormControlType
    {
      get
      {
        return typeof(UserSessionsControl);
      }
    }
    /// <summary>
    /// Builds tree nodes keyed by the cumulative OU path with spaces replaced, so for the path "A/B
    /// C" the keys are "A" and then "A/B#nbsp;C". A missing node is appended under the previous
    /// segment's node and shows the raw segment as its Name, while an existing node is reused, so
    /// machines sharing an OU share its nodes.
    /// </summary>
    private void CreateNodes()
    {
      string nodeToFind = string.Empty;
      TreeListNode parentNode = null;
      TreeListNode currentNode = null;
      string currentOu = string.Empty;

      foreach (ReportedMachineSession machine in UserLockServer.MachineSessions)
      {
        string[] OUelements = machine.Ou.SplitEx('/');
        // parentNode is never reassigned, so each machine's walk starts again at the root.
        currentNode = parentNode;
        nodeToFind = "";
        for (int i = 0; i < OUelements.Length; i++)
        {
          if (nodeToFind == "")
            nodeToFind = OUelements[i].Replace(" ", "#nbsp;");
          else
            nodeToFind += @"/" + OUelements[i].Replace(" ", "#nbsp;");
          
          if (UnitTreeList.FindNodeByKeyValue(nodeToFind) == null)
          {
            TreeListNode newNode = UnitTreeList.AppendNode(nodeToFind, currentNode);
            newNode["Name"] = OUelements[i];
            currentNode = newNode;
          }
          else
            currentNode = UnitTreeList.FindNodeByKeyValue(nodeToFind);
        }
      }
    }

    /// <summary>
    /// Returns the SessionUniversalKeyName of every selected row as strings, or an empty list when
    /// nothing is selected.
    /// </summary>
    public List<string> Selection
    {
      get
      {
        List<String> selection = new List<string>();
        foreach (object o in UserSessionGridView.GetSelectedFieldValues("SessionUniversalKeyName"))
        {
          selection.Add(o.ToString());
        }
        return selection;
      }
    }

    /// <summary>
    /// Shade used for the cells of the current machine group. HtmlRowPrepared flips it between two
    /// background colours and the cell-prepared handlers apply it.
    /// </summary>
    private Color previousColor = Color.FromArgb(238, 241, 242);

    protected void UserSessionGridView_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
    {

      // Merges a machine's session rows: the first row of each group, or of each page, spans its
      // machine-level cells down over the following rows, and later rows hide those cells.
      ReportedMachineSession session = (ReportedMachineSession)UserSessionGridView.GetRow(e.VisibleIndex);
      ReportedMachineSession previousSession = (ReportedMachineSession)UserSessionGridView.GetRow(e.VisibleIndex - 1);
      if (session != null && e.Row.Cells.Count > 1)
      {
        // In ShowAllRecords mode the whole list is a single page, so the page size is the visible
        // row count.
        int pageSize = UserSessionGridView.SettingsPager.Mode == GridViewPagerMode.ShowAllRecords ? UserSessionGridView.VisibleRowCount : UserSessionGridView.SettingsPager.PageSize;
        // With a page size of 10, visible indexes 0, 10 and 20 count as first rows; those always
        // start a new span even when they continue a machine.
        bool firstPageRow = e.VisibleIndex % pageSize == 0 ? true : false;

        // A continuation row on the same page hides every column except the checkbox and session
        // name, because the group's first row already spans over it.
        if (previousSession != null && previousSession.MachineName == session.MachineName && !firstPageRow)
        {
          foreach (GridViewColumn col in UserSessionGridView.Columns)
          {
            if (col.Name != "colCheckbox" && col.Name != "colSessionDisplayName" && col.VisibleIndex != -1)
              e.Row.Cells[col.VisibleIndex].Visible = false;
          }
        }
        else
        {
          //Si la session est sur une autre page, on fusionne le nombre de cellules visibles sur cette page
          int rowCount = 0;
          // When a page starts in the middle of a machine's sessions, the rows for that machine
          // listed before this session are counted. For a machine with 3 sessions whose page
          // begins at its second, currentRow is 1 at the match, so rowCount is 2. The result is
          // capped at VisibleRowCount.
          if (firstPageRow && session.SessionCount > 1)
          {
            int currentRow = 0;
            foreach (ReportedMachineSession s in _UserSessionsHelper.GetMachineData())
            {
              if (s.MachineName == session.MachineName)
              {
                if (s.SessionKeyName != session.SessionKeyName)
                  currentRow++;
                else
                  rowCount = session.SessionCount - currentRow;
              }
            }
            if (rowCount > UserSessionGridView.VisibleRowCount)
              rowCount = UserSessionGridView.VisibleRowCount;
          }
          else if (UserSessionGridView.VisibleRowCount - e.VisibleIndex < session.SessionCount)
          {
            // When the group runs past the last visible row, only the remaining rows are spanned:
            // with VisibleRowCount 12, index 10 and 4 sessions, rowCount is 2.
            rowCount = UserSessionGridView.VisibleRowCount - e.VisibleIndex;
          }
          else
          {
            rowCount = session.SessionCount;
          }
          foreach (GridViewColumn col in UserSessionGridView.Columns)
          {
            // Cells beyond the row's actual cell count are skipped, so a short row never gets a
            // span set on a missing cell.
            if (col.Name != "colCheckbox" && col.Name != "colSessionDisplayName" && col.VisibleIndex != -1 && col.VisibleIndex < e.Row.Cells.Count)
            {
              e.Row.Cells[col.VisibleIndex].RowSpan = rowCount;
            }
          }
          // Flipping once per group start makes adjacent machines alternate shades.
          previousColor = previousColor == Color.FromArgb(238, 241, 242) ? Color.FromArgb(248, 251, 252) : Color.FromArgb(238, 241, 242);
        }
        // An empty display name means the row holds only the machine. The checkbox cell is
        // replaced by a non-breaking space, so the row offers no checkbox.
        if (session.SessionDisplayName == "")
        {
          e.Row.Cells[UserSessionGridView.Columns["colCheckbox"].VisibleIndex].Text = "&nbsp;";
        }
        else if (session.IsLockedOrDisconnected)
        {
          // The session name is HTML-encoded before GetIcon joins it into markup; locked or
          // disconnected sessions get the off icon and its caption.
          e.Row.Cells[UserSessionGridView.Columns["colSessionDisplayName"].VisibleIndex].Text = GetIcon("/images/icons/session_off_png24.png", HttpUtility.HtmlEncode(session.SessionDisplayName), Properties.Resources.LockOrDisconnected);
        }
        else
        {
          e.Row.Cells[UserSessionGridView.Columns["colSessionDisplayName"].VisibleIndex].Text = GetIcon("/images/icons/session_on_png24.png", HttpUtility.HtmlEncode(session.SessionDisplayName), Properties.Resources.LoggedIn);
        }
      }
    }
    protected void UserSessionGridView_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
    {
      // Each data cell takes the current group shade with a fixed border colour.
      e.Cell.BackColor = previousColor;
      e.Cell.BorderColor = Color.FromArgb(94, 94, 94);
      // The machine name cell loses its text and gets a button labelled with the name instead.
      if (e.DataColumn.FieldName.Equals("MachineName"))
      {
        e.Cell.CssClass = @"dxgv linkButton";
        e.Cell.Text = String.Empty;
        ASPxButton hyperlink = new ASPxButton();
        hyperlink.AutoPostBack = false;
        hyperlink.Text = e.CellValue.ToString();
        hyperlink.FocusRectPaddings.Padding = new Unit(0);
        hyperlink.UseSubmitBehavior = false;

        // The button posts back to ASPxButtonDisplayHistory with the machine name as argument,
        // sending the form to /PopupInstall.aspx.
        PostBackOptions options = new PostBackOptions(ASPxButtonDisplayHistory);
        options.Argument = hyperlink.Text;
        options.RequiresJavaScriptProtocol = true;
        options.PerformValidation = true;
        options.ActionUrl = GetUrl("/PopupInstall.aspx");
        string script = Page.ClientScript.GetPostBackEventReference(options);
        // Click sets the form target to a new window before posting, and LostFocus restores the
        // target and action, so later postbacks come back to this page.
        hyperlink.ClientSideEvents.Click = "function(s, e) { document.aspnetForm.target='_blank'; " + script + " }";
        hyperlink.ClientSideEvents.LostFocus = "function(s, e) { document.aspnetForm.target='_self'; document.aspnetForm.action=window.location;}";
        e.Cell.Controls.Add(hyperlink);
      }
    }
    protected void UserSessionGridView_HtmlCommandCellPrepared(object sender, ASPxGridViewTableCommandCellEventArgs e)
    {
      e.Cell.BackColor = previousColor;
      e.Cell.BorderColor = Color.FromArgb(94, 94, 94);
      // Command cells share the group shade, except the filter row, which gets its own colour.
      if (e.CommandCellType.ToString() == "Filter")
      {
        e.Cell.BackColor = Color.FromArgb(243, 229, 186);
      }
    }
    /// <summary>
    /// Flags the hosting page to generate on this postback.
    /// </summary>
    protected void ASPxButtonDisplayHistory_Command(object sender, CommandEventArgs e)
    {
      (Page as UserlockWebAdmin.UserSessions.UserSessionDefault).ActionToDo = "Generate";
    }

    /// <summary>
    /// Returns a 16-pixel icon div followed by spacing and the text. text and altText are inserted
    /// unchanged, so callers must encode text themselves.
    /// </summary>
    public string GetIcon(string imagePath, string text, string altText)
    {

      // For IE the PNG is drawn through the AlphaImageLoader filter; other browsers use a CSS
      // background.
      if (Request.Browser.Browser == "IE")
      {
        return "<div class=\"icon16\" width=\"16\" style=\"background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl(imagePath) + "')\" title=\"" + altText + "\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
      }
      else
      {
        return "<div class=\"icon16\" width=\"16\" style=\"background:url('" + GetUrl(imagePath) + "')\" title=\"" + altText + "\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
      }
    }
    protected string GetUrl(string file)
    {
      return UserLockWebPage.GetUrl(file);
    }

    /// <summary>
    /// Changing page clears the selection, the select-all flag and the action buttons together so
    /// they stay consistent, then recounts the rows on the new page that have no checkbox.
    /// </summary>
    protected void UserSessionGridView_PageIndexChanged(object sender, EventArgs e)
    {
      UserSessionDefault parent = (Page as UserlockWebAdmin.UserSessions.UserSessionDefault).UserSessionDefault1;
      parent.CloseButton.ClientEnabled = false;
      parent.LockButton.ClientEnabled = false;
      parent.ResetButton.ClientEnabled = false;
      parent.SendPopupButton.ClientEnabled = false;

      CheckIfSelectAllDone.Checked = false;
      UserSessionGridView.Selection.UnselectAll();

      int noCheckboxCount = 0;
      foreach (object o in UserSessionGridView.GetCurrentPageRowValues("SessionKeyName"))
      {
        if (o.ToString() == "")
          noCheckboxCount++;
      }
      ((UserLockWebPage)Page).RowsWithoutSelection.Value = noCheckboxCount.ToString();
    }

    protected void UnitTreeList_HtmlDataCellPrepared(object sender, TreeListHtmlDataCellEventArgs e)
    {
      ASPxImage nodeImage = (ASPxImage)this.UnitTreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeImage");
      // Level 1 nodes get the server icon and deeper levels the organizational unit icon; node
      // text is HTML-encoded.
      nodeImage.ImageUrl = UserLockWebPage.GetUrl(e.Level == 1 ? "/images/icons/servers_png24.png" : "/images/icons/orgaUnit_png24.png");

      Literal nodeText = (Literal)this.UnitTreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeText");
      nodeText.Text = HttpUtility.HtmlEncode(e.CellValue.ToString());
    }
    public class UserSessionsHelper : UserLockDataSourceHelper
    {
      UserLockServer _UserLockServer;
      public int _Filter;

      public int Filter
      {
        get { return _Filter; }
        set { _Filter = value; }
      }
      public UserSessionsHelper(UserLockServer userLockServer, int filter)
      {
        _UserLockServer = userLockServer;
        _Filter = filter;
      }
      /// <summary>
      /// Filter values 0 to 4 pick all machines, machines with sessions, active sessions only,
      /// unavailable computers, or machines with more than one session.
      /// </summary>
      public ReportedMachineSessions GetMachineData()
      {
        if (Filter == 0)
          return _UserLockServer.MachineSessions;
        else if (Filter == 1)
          return _UserLockServer.MachineSessionsWithSessionOnly;
        else if (Filter == 2)
          return _UserLockServer.MachineSessionsActiveSessionsOnly;
        else if (Filter == 3)
          return _UserLockServer.MachineSessionsComputerUnavailableOnly;
        else if (Filter == 4)
          return _UserLockServer.MachineSessionsWithMoreOneSessionOnly;
        // Any other filter value falls back to all machine sessions.
        return _UserLockServer.MachineSessions;
      }
    }
  }
}
