/*
 * Builds a scrollable list of per-error help cards inside the designer's single-column base table.
 * Setting one of the HTF00x counters to 1 builds a card for that code through CreatePanelError,
 * with its title taken from HowToFixArticle. Setting a larger value later rewrites the count shown
 * on that card. Every child control's name ends with the error code, which is how
 * IncrementComputers finds a card and its count label again with Controls.Find. Only the HTF004
 * card gets the extra fix button, and values of zero or below change nothing.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace ObtaTia.UserLockLibrary.Controls
{
    public partial class QuickHelpControl : UserControl
    {
        public QuickHelpControl()
        {
            // InitializeComponent must run first because it creates tableLayoutPanelBase, which
            // every counter setter writes into.
            InitializeComponent();
        }

        private int _HTF001Computers;
        /// <summary>
        /// Each setter stores the raw value and passes it on with its code, so the display depends
        /// on the order of values: setting 1 and then 3 shows a card reading 3, while setting 3
        /// first shows nothing because no card exists yet.
        /// </summary>
        public int HTF001Computers
        {
            get { return _HTF001Computers; }
            set
            {
                _HTF001Computers = value;
                IncrementComputers(value, "HTF001", false);
            }
        }

        private int _HTF002Computers;
        public int HTF002Computers
        {
            get { return _HTF002Computers; }
            set
            {
                _HTF002Computers = value;
                IncrementComputers(value, "HTF002", false);
            }
        }

        private int _HTF003Computers;
        public int HTF003Computers
        {
            get { return _HTF003Computers; }
            set
            {
                _HTF003Computers = value;
                IncrementComputers(value, "HTF003", false);
            }
        }

        private int _HTF004Computers;
        public int HTF004Computers
        {
            get { return _HTF004Computers; }
            set
            {
                _HTF004Computers = value;
                // Only this code passes true, so only the HTF004 card gets the "Fix it for me"
                // button.
                IncrementComputers(value, "HTF004", true);
            }
        }

        private int _HTF005Computers;
        public int HTF005Computers
        {
            get { return _HTF005Computers; }
            set
            {
                _HTF005Computers = value;
                IncrementComputers(value, "HTF005", false);
            }
        }

        /// <summary>
        /// Row argument for the next card. It starts at -1, which TableLayoutPanel takes as "next
        /// free cell". Because of the post-increment, the first card is added with -1 and leaves 0,
        /// and the second is added with 0 and leaves 1.
        /// </summary>
        int iRowTableLayout = -1;

        private void IncrementComputers(int value, string error, bool buttonFixItForme)
        {
            // Exactly 1 marks the first affected computer for this code, so a card is built here;
            // every set to 1 builds and adds a new card.
            if (value == 1)
            {
                if (iRowTableLayout == -1)
                {
                    tableLayoutPanelBase.Controls.Add(CreatePanelError(error, DocumentForms.HowToFixArticle.GetArticleTitle(error), buttonFixItForme), 0, iRowTableLayout++);
                }
                else
                {
                    // Later cards get an extra AutoSize row so the base table grows to fit them;
                    // the first card uses the row style from the designer.
                    tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    tableLayoutPanelBase.Controls.Add(CreatePanelError(error, DocumentForms.HowToFixArticle.GetArticleTitle(error), buttonFixItForme), 0, iRowTableLayout++);
                }

                // Labels are created with a Simple border and switched to NoBorder once the card
                // is in place. Find searches recursively by exact name, so it matches the card
                // itself and not the nested "tableLayoutPanelComputers…" or
                // "tableLayoutPanelButtons…" tables; the [0] index relies on the card just added.
                foreach (var item in DocumentLibrary.Global.GetAllControls(tableLayoutPanelBase.Controls.Find("tableLayoutPanel" + error, true)[0], typeof(LabelControl)))
                {
                    ((LabelControl)item).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                }
            }
            else if (value > 1)
            {
                // Counts above 1 only change the text of an existing count label; if no card was
                // built yet, Find returns an empty array and nothing happens.
                var labelsComputersNb = this.Controls.Find("labelComputersNb" + error, true);
                if (labelsComputersNb.Length > 0)
                {
                    labelsComputersNb[0].Text = value.ToString();
                }
            }
        }

        /// <summary>
        /// Builds a five-row card: the code in grey, the bold description, a 75/25 row with
        /// "Concerned computers" and its count, a button row, and a blank label drawn as a
        /// separator line.
        /// </summary>
        private TableLayoutPanel CreatePanelError(string error, string description, bool buttonFixItForeMe)
        {
            TableLayoutPanel tableLayoutPanelError = new TableLayoutPanel
            {
                Name = "tableLayoutPanel" + error,
                ColumnCount = 1,
                RowCount = 5,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(0, 0),
                AutoSize = true,
            };

            tableLayoutPanelError.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // One AutoSize style per row, so each row takes the height of its content.
            for (int i = 0; i < tableLayoutPanelError.RowCount; i++)
            {
                tableLayoutPanelError.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            LabelControl labelError = CreateLabel("labelError", error, error, 8.25f, FontStyle.Regular, Color.FromArgb(203, 203, 203));
            tableLayoutPanelError.Controls.Add(labelError, 0, 0);

            LabelControl labelDescription = CreateLabel("labelDescription", error, description, 9, FontStyle.Bold);
            tableLayoutPanelError.Controls.Add(labelDescription, 0, 1);

            TableLayoutPanel tableLayoutPanelComputers = new TableLayoutPanel
            {
                Name = "tableLayoutPanelComputers" + error,
                ColumnCount = 2,
                RowCount = 1,
                AutoSize = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };
            tableLayoutPanelComputers.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tableLayoutPanelComputers.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75));
            tableLayoutPanelComputers.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));

            LabelControl labelComputers = CreateLabel("labelComputers", error, "Concerned computers");
            tableLayoutPanelComputers.Controls.Add(labelComputers, 0, 0);

            // The count starts at "1" because a card is only built when the counter reaches 1;
            // higher values later overwrite this text.
            LabelControl labelComputersNb = CreateLabel("labelComputersNb", error, "1", 9, FontStyle.Regular, Color.FromArgb(222, 97, 79));
            tableLayoutPanelComputers.Controls.Add(labelComputersNb, 1, 0);

            tableLayoutPanelError.Controls.Add(tableLayoutPanelComputers, 0, 2);

            TableLayoutPanel tableLayoutPanelButtons = new TableLayoutPanel
            {
                Name = "tableLayoutPanelButtons" + error,
                ColumnCount = 2,
                RowCount = 1,
                AutoSize = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };
            tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            for (int i = 0; i < tableLayoutPanelButtons.ColumnCount; i++)
            {
                tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            }

            SimpleButton buttonSolution = CreateButton("buttonSolution", error, "View solution", AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            tableLayoutPanelButtons.Controls.Add(buttonSolution, 0, 0);

            // Without the fix button, column 1 stays empty but keeps its 50% share, so "View
            // solution" stays at half width.
            if (buttonFixItForeMe)
            {
                SimpleButton buttonFix = CreateButton("buttonFix", error, "Fix it for me", AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                tableLayoutPanelButtons.Controls.Add(buttonFix, 1, 0);
            }

            tableLayoutPanelError.Controls.Add(tableLayoutPanelButtons, 0, 3);

            // A single-space label with a visible bottom line draws a light grey rule under the
            // card, separating it from the next one.
            LabelControl labelLine = CreateLabel("labelLine", error, " ", true);
            tableLayoutPanelError.Controls.Add(labelLine, 0, 4);

            return tableLayoutPanelError;
        }

        /// <summary>
        /// The shorter overloads fill in defaults (8.25pt regular, Color.Empty for the default fore
        /// colour, no line) and all end in the seven-argument version.
        /// </summary>
        private LabelControl CreateLabel(string baseName, string error, string text)
        {
            return CreateLabel(baseName, error, text, 8.25f, FontStyle.Regular, Color.Empty);
        }

        private LabelControl CreateLabel(string baseName, string error, string text, bool line)
        {
            return CreateLabel(baseName, error, text, 8.25f, FontStyle.Regular, Color.Empty, line);
        }

        private LabelControl CreateLabel(string baseName, string error, string text, float emSize, FontStyle fontStyle)
        {
            return CreateLabel(baseName, error, text, emSize, fontStyle, Color.Empty);
        }

        private LabelControl CreateLabel(string baseName, string error, string text, float emSize, FontStyle fontStyle, Color foreColor)
        {
            return CreateLabel(baseName, error, text, emSize, fontStyle, foreColor, false);
        }

        /// <summary>
        /// The name is baseName plus the code, so "labelComputersNb" and "HTF002" give
        /// "labelComputersNbHTF002", the key IncrementComputers searches for. Vertical auto-size
        /// lets the text wrap within the width set by the anchors.
        /// </summary>
        private LabelControl CreateLabel(string baseName, string error, string text, float emSize, FontStyle fontStyle, Color foreColor, bool line)
        {
            LabelControl label = new LabelControl
            {
                Name = baseName + error,
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Text = text,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
            };
            label.Appearance.Font = new Font("Tahoma", emSize, fontStyle);
            // Color.Empty means no colour was passed, so the appearance keeps its default colour.
            if (foreColor != Color.Empty)
            {
                label.Appearance.ForeColor = foreColor;
            }
            label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            if (line)
            {
                label.LineColor = Color.LightGray;
                label.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
                label.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
                label.LineVisible = true;
            }
            return label;
        }

        private SimpleButton CreateButton(string baseName, string error, string text, AnchorStyles anchorStyles)
        {
            // 75x22 is only the starting size; the Left|Right anchor passed in lets the width
            // follow the column.
            SimpleButton button = new SimpleButton
            {
                Name = baseName + error,
                Anchor = anchorStyles,
                Size = new Size(75, 22),
                Text = text,
            };
            return button;
        }
    }
}
