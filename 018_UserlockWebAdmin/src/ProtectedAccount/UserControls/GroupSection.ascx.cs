/*
 * Edits the per-group concurrent session limits of a protected account for five session kinds:
 * workstation, terminal, interactive, RAS and IIS. Each limit pairs a check box with a text box,
 * and the value -1 stands for the unchecked state with empty text. LoadProperties copies the
 * account's limits into the editors, and ApplyProperties writes the editors back into the account
 * using the same mapping in reverse. Page_Load sets the captions from resource keys and locks
 * every editor when the server runs as a backup.
 */
using System;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;

namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class GroupSection : SectionControlBase
    {
        #region Properties

        /// <summary>
        /// Tells the base class which library section type this control stands for.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount.GroupSection); }
        }

        #endregion Properties

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // In backup server mode all ten editors are disabled, so the limits can be viewed but
            // not changed here.
            if(UserLockServer.ServerType == ServerMode.Backup)
            {
                checkEditGroupAllowedInteractiveSessions.Enabled = false;
                textEditGroupAllowedInteractiveSessions.Enabled = false;
                checkEditGroupAllowedTerminalSessions.Enabled = false;
                textEditGroupAllowedTerminalSessions.Enabled = false;
                checkEditGroupAllowedWorkstationSessions.Enabled = false;
                textEditGroupAllowedWorkstationSessions.Enabled = false;
                checkEditGroupAllowedRASSessions.Enabled = false;
                textEditGroupAllowedRASSessions.Enabled = false;
                checkEditGroupAllowedIisSessions.Enabled = false;
                textEditGroupAllowedIisSessions.Enabled = false;
            }

            // Captions are looked up by resource key on every load, including postbacks.
            LabelNbConcurrentSessions.Text = GetString("groupControlNbConcurrentSession.Text");
            checkEditGroupAllowedWorkstationSessions.Text =
                GetString("checkEditGroupAllowedWorkstationSessions.Properties.Caption");
            checkEditGroupAllowedTerminalSessions.Text =
                GetString("checkEditGroupAllowedTerminalSessions.Properties.Caption");
            checkEditGroupAllowedInteractiveSessions.Text =
                GetString("checkEditGroupAllowedInteractiveSessions.Properties.Caption");
            checkEditGroupAllowedRASSessions.Text =
                GetString("checkEditAllowedRASSessions.Properties.Caption");
            checkEditGroupAllowedIisSessions.Text =
                GetString("checkEditAllowedIISSessions.Properties.Caption");
        }

        /// <summary>
        /// Expects a ProtectedAccount; each limit checks its box unless the value is -1, and fills
        /// its text box with the number, or with empty text for -1. Example:
        /// NbConcurrentGroupTerminals of 3 gives a checked box and "3", while -1 gives an unchecked
        /// box and no text.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount = propertyObject as ObtaTia.UserLockLibrary.ProtectedAccount;

            checkEditGroupAllowedWorkstationSessions.Checked = protectedAccount.NbConcurrentGroupWorkstations != -1;
            textEditGroupAllowedWorkstationSessions.Text = protectedAccount.NbConcurrentGroupWorkstations == -1
                                                               ? string.Empty
                                                               : protectedAccount.NbConcurrentGroupWorkstations.
                                                                     ToString();

            // Terminal and interactive limits follow the workstation rule, and each pair is
            // independent, so one empty editor does not affect the others.
            checkEditGroupAllowedTerminalSessions.Checked = protectedAccount.NbConcurrentGroupTerminals != -1;
            textEditGroupAllowedTerminalSessions.Text = protectedAccount.NbConcurrentGroupTerminals == -1
                                                            ? string.Empty
                                                            : protectedAccount.NbConcurrentGroupTerminals.ToString();

            checkEditGroupAllowedInteractiveSessions.Checked = protectedAccount.NbConcurrentGroupLogins != -1;
            textEditGroupAllowedInteractiveSessions.Text = protectedAccount.NbConcurrentGroupLogins == -1
                                                               ? string.Empty
                                                               : protectedAccount.NbConcurrentGroupLogins.ToString();
            
            // RAS and IIS limits use differently named properties but the same -1 rule.
            checkEditGroupAllowedRASSessions.Checked = protectedAccount.RasNbConcurrentGroup != -1;
            textEditGroupAllowedRASSessions.Text = protectedAccount.RasNbConcurrentGroup == -1
                                                            ? string.Empty
                                                            : protectedAccount.RasNbConcurrentGroup.ToString();

            checkEditGroupAllowedIisSessions.Checked = protectedAccount.IisNbConcurrentGroup != -1;
            textEditGroupAllowedIisSessions.Text = protectedAccount.IisNbConcurrentGroup == -1
                                                            ? string.Empty
                                                            : protectedAccount.IisNbConcurrentGroup.ToString();
        }

        /// <summary>
        /// Inverse of LoadProperties: a limit is parsed from its text box only when the box is
        /// checked and the text is non-empty, and -1 is stored otherwise. Example: checked with "5"
        /// stores 5, checked with empty text stores -1, unchecked with "5" stores -1 and drops the
        /// typed number.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
            ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount = propertyObject as ObtaTia.UserLockLibrary.ProtectedAccount;

            // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
            // outside the Int32 range; the limits assigned after that point then keep their
            // earlier values.
            protectedAccount.NbConcurrentGroupWorkstations = (checkEditGroupAllowedWorkstationSessions.Checked && 
                                                              !string.IsNullOrEmpty(textEditGroupAllowedWorkstationSessions.Text))
                                                                 ? Convert.ToInt32(textEditGroupAllowedWorkstationSessions.Text)
                                                                 : -1;

            protectedAccount.NbConcurrentGroupTerminals = (checkEditGroupAllowedTerminalSessions.Checked && 
                                                           !string.IsNullOrEmpty(textEditGroupAllowedTerminalSessions.Text))
                                                              ? Convert.ToInt32(textEditGroupAllowedTerminalSessions.Text)
                                                              : -1;

            protectedAccount.NbConcurrentGroupLogins = (checkEditGroupAllowedInteractiveSessions.Checked && 
                                                        !string.IsNullOrEmpty(textEditGroupAllowedInteractiveSessions.Text))
                                                           ? Convert.ToInt32(textEditGroupAllowedInteractiveSessions.Text)
                                                           : -1;
            
            // Applying right after loading, with no edits, gives back each of the five values
            // unchanged.
            protectedAccount.RasNbConcurrentGroup = (checkEditGroupAllowedRASSessions.Checked && 
                                                        !string.IsNullOrEmpty(textEditGroupAllowedRASSessions.Text))
                                                           ? Convert.ToInt32(textEditGroupAllowedRASSessions.Text)
                                                           : -1;
            
            protectedAccount.IisNbConcurrentGroup = (checkEditGroupAllowedIisSessions.Checked && 
                                                        !string.IsNullOrEmpty(textEditGroupAllowedIisSessions.Text))
                                                           ? Convert.ToInt32(textEditGroupAllowedIisSessions.Text)
                                                           : -1;
        }

        #endregion Methods
    }
}
