/*
 * Translates interface text by looking it up in a table held by the dataSetHolder and falls back
 * to the original text whenever no translation is found. Translate is the core path: StripChars
 * peels brackets, comparison arrows and trailing colons off the phrase, the bare token is found by
 * primary key in TranslationTable, and the stripped pieces are put back around the result. The
 * <All>-style labels and the message-box helpers send every string they show through Translate.
 * TranslateForm, TranslateUserControl and TranslateSpliterPanel walk a control tree, rewriting the
 * text of known control types and recursing into every child.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace ProspectorOffline
{
    /// <summary>
    /// Holds no state; every method is static and takes the dataSetHolder that supplies the lookup
    /// table.
    /// </summary>
    public class Translation
    {

        #region construction


        #endregion construction

        #region static functions
        /// <summary>
        /// Splits decoration from a phrase so only the bare word is looked up; start and end
        /// receive the pieces to re-add. Example: "&lt;= Amount:" skips the bracket case because it
        /// ends with ':', takes start "&lt;= " from the prefix chain, then end ":" from the suffix
        /// chain, leaving phrase "Amount".
        /// </summary>
        public static void StripChars(ref string phrase, out string start, out string end)
        {
            // Empty defaults let Translate concatenate start and end without checking whether
            // either was set.
            start = "";
            end = "";

            phrase = phrase.Trim();

            // A fully bracketed phrase such as "<All>" gives phrase "All", start "<", end ">" and
            // returns early, so the operator checks below never see the brackets.
            if (phrase.StartsWith("<") && phrase.EndsWith(">"))
            {
                start = "<";
                end = ">";
                phrase = phrase.Replace("<", "").Replace(">", "").Trim();
                return;
            }

            // Same as the bracket case but for the HTML-escaped form, so "&lt;None&gt;" looks up
            // "None" and keeps the escaped wrappers.
            if (phrase.StartsWith("&lt;") && phrase.EndsWith("&gt;"))
            {
                start = "&lt;";
                end = "&gt;";
                phrase = phrase.Replace("&lt;", "").Replace("&gt;", "").Trim();
                return;
            }

            // A leading ampersand is removed but not stored in start, so "&Save" looks up "Save"
            // and the rebuilt text has no ampersand.
            if (phrase.StartsWith("&"))
            {
                phrase = phrase.Remove(0, 1);
            }
            else if (phrase.StartsWith("<-"))
            {
                // The two-character prefixes are tested before the single "<" and ">" branches, so
                // "<=" is not read as "<" followed by "=".
                start = "<- ";
                // Replace removes every occurrence in the phrase, not only the prefix, and prefix
                // markers gain a trailing space, so "<-Back" rebuilds as "<- " plus the
                // translation.
                phrase = phrase.Replace("<-", "").Trim();
            }
            else if (phrase.StartsWith("<="))
            {
                start = "<= ";
                phrase = phrase.Replace("<=", "").Trim();
            }
            else if (phrase.StartsWith(">="))
            {
                start = ">= ";
                phrase = phrase.Replace(">=", "").Trim();
            }
            else if (phrase.StartsWith("="))
            {
                start = "= ";
                phrase = phrase.Replace("=", "").Trim();
            }
            else if (phrase.StartsWith("<"))
            {
                start = "< ";
                phrase = phrase.Replace("<", "").Trim();
            }
            else if (phrase.StartsWith(">"))
            {
                start = "> ";
                phrase = phrase.Replace(">", "").Trim();
            }

            // The suffix chain runs even after a prefix matched, so a phrase can receive both a
            // start and an end; suffix markers gain a leading space.
            if (phrase.EndsWith("<="))
            {
                end = " <=";
                phrase = phrase.Replace("<=", "").Trim();
            }
            else if (phrase.EndsWith(">="))
            {
                end = " >=";
                phrase = phrase.Replace(">=", "").Trim();
            }
            else if (phrase.EndsWith("->"))
            {
                end = " ->";
                phrase = phrase.Replace("->", "").Trim();
            }
            else if (phrase.EndsWith("="))
            {
                end = " =";
                phrase = phrase.Replace("=", "").Trim();
            }
            else if (phrase.EndsWith("<"))
            {
                end = " <";
                phrase = phrase.Replace("<", "").Trim();
            }
            else if (phrase.EndsWith(">"))
            {
                end = " >";
                phrase = phrase.Replace(">", "").Trim();
            }
            else if (phrase.EndsWith(":"))
            {
                // The colon is stored without a space, so "Name:" rebuilds as the translation
                // followed directly by ":".
                end = ":";
                phrase = phrase.Replace(":", "").Trim();
            }
        }

        /// <summary>
        /// Wraps the translation in angle brackets; passing "&lt;All&gt;" to Translate would give
        /// the same result through the bracket case of StripChars.
        /// </summary>
        public static string GetAll(Prospector.dataSetHolderType dataSetHolder)
        {
            return "<" + Translation.Translate("All", dataSetHolder) + ">";
        }
        public static string GetNotSet(Prospector.dataSetHolderType dataSetHolder)
        {
            return "<" + Translation.Translate("Not Set", dataSetHolder) + ">";
        }
        public static string GetNone(Prospector.dataSetHolderType dataSetHolder)
        {
            return "<" + Translation.Translate("None", dataSetHolder) + ">";
        }
        public static string GetSelf(Prospector.dataSetHolderType dataSetHolder)
        {
            return "<" + Translation.Translate("Self", dataSetHolder) + ">";
        }
        /// <summary>
        /// Both the body and the caption "Alert" are translated before the box is shown.
        /// </summary>
        public static void NameBlankAlert(Prospector.dataSetHolderType dataSetHolder)
        {
            MessageBox.Show(Translation.Translate("Name cannot be blank.", dataSetHolder), Translation.Translate("Alert", dataSetHolder));
        }
        public static void NameInUseAlert(Prospector.dataSetHolderType dataSetHolder)
        {
            MessageBox.Show(Translation.Translate("Name already in use.", dataSetHolder), Translation.Translate("Alert", dataSetHolder));
        }
        /// <summary>
        /// The whole alertText is translated as one phrase, so surrounding decoration is handled by
        /// StripChars; ExportedMessage and ExportedProductMessage route through here.
        /// </summary>
        public static void Alert(string alertText, Prospector.dataSetHolderType dataSetHolder)
        {
            MessageBox.Show(Translation.Translate(alertText, dataSetHolder), Translation.Translate("Alert", dataSetHolder));
        }
        /// <summary>
        /// Returns the Yes or No result so the caller decides whether to proceed.
        /// </summary>
        public static DialogResult Confirmation(string confirmationText, Prospector.dataSetHolderType dataSetHolder)
        {
            return MessageBox.Show(Translation.Translate(confirmationText, dataSetHolder), Translation.Translate("Confirmation", dataSetHolder), MessageBoxButtons.YesNo);
        }
        public static void DeletePermission(Prospector.dataSetHolderType dataSetHolder)
        {
            MessageBox.Show(Translation.Translate("You do not have permission to delete this data.", dataSetHolder), Translation.Translate("Alert", dataSetHolder));
        }
        public static void EditPermission(Prospector.dataSetHolderType dataSetHolder)
        {
            MessageBox.Show(Translation.Translate("You do not have permission to edit this data.", dataSetHolder), Translation.Translate("Alert", dataSetHolder));
        }
        public static void ExportedMessage(Prospector.dataSetHolderType dataSetHolder)
        {
            Translation.Alert("This record has already been exported to accounting.", dataSetHolder);
        }
        public static void ExportedProductMessage(Prospector.dataSetHolderType dataSetHolder)
        {
            Translation.Alert("This product has items that have been exported to accounting.", dataSetHolder);
        }
        public static void AssignAccount(Prospector.dataSetHolderType dataSetHolder)
        {
            MessageBox.Show(Translation.Translate("You must assign an account.", dataSetHolder), Translation.Translate("Alert", dataSetHolder));
        }

        public static DialogResult DeleteConfirmation(Prospector.dataSetHolderType dataSetHolder)
        {
            return MessageBox.Show(Translation.Translate("Are you sure you want to delete the selected item(s)?", dataSetHolder), Translation.Translate("Confirmation", dataSetHolder), MessageBoxButtons.YesNo);
        }
        public static DialogResult OpenFileConfirmation(Prospector.dataSetHolderType dataSetHolder)
        {
            return MessageBox.Show(Translation.Translate("Would you like to open the file?", dataSetHolder), Translation.Translate("Confirmation", dataSetHolder), MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// The template is translated first and only then filled in, so a translated template must
        /// keep the %%maxbytes%%, %%used%% and %%percentused%% tokens intact.
        /// </summary>
        public static string ServerSpaceMessage(Int64 MaxBytes, Int64 UsedBytes, double PercentUsed, Prospector.dataSetHolderType dataSetHolder)
        {
            string text = Translate("Server Space = %%maxbytes%% bytes, Used = %%used%% bytes, Utilization = %%percentused%%%", dataSetHolder);

            text = text.Replace("%%maxbytes%%", MaxBytes.ToString("N0"));
            text = text.Replace("%%used%%", UsedBytes.ToString("N0"));
            // In "%%percentused%%%" the first fifteen characters match the token and the last '%'
            // stays, so 45.5 becomes "45.50%"; N0 adds group separators for the current culture.
            text = text.Replace("%%percentused%%", PercentUsed.ToString("N2"));

            return text;
        }

        /// <summary>
        /// Rebinds a combo box of strings to a two-column table so the list shows translated names
        /// while ValueMember keeps the original text, letting SelectedValue still return
        /// untranslated strings.
        /// </summary>
        private static void TranslateComboBox(ComboBox cb, Prospector.dataSetHolderType dataSetHolder)
        {
            // Empty combos are left untouched, and only the first item's type is checked before
            // every item is converted with ToString.
            if (cb.Items.Count == 0)
                return;

            if (cb.Items[0].GetType() != typeof(string))
                return;

            DataTable comboBoxTable = new DataTable("Items");
            comboBoxTable.Columns.Add(new DataColumn("Name", typeof(string)));
            comboBoxTable.Columns.Add(new DataColumn("Value", typeof(string)));

            DataRow row;
            foreach (object item in cb.Items)
            {
                row = comboBoxTable.NewRow();
                row["Name"] = Translation.Translate(item.ToString(), dataSetHolder);
                row["Value"] = item.ToString();

                comboBoxTable.Rows.Add(row);
            }

            // ValueMember and DisplayMember are set before DataSource, so binding picks up both
            // columns.
            cb.ValueMember = "Value";
            cb.DisplayMember = "Name";
            cb.DataSource = comboBoxTable;
        }

        /// <summary>
        /// Any missing table, missing row or exception returns the input unchanged, so callers
        /// always get displayable text.
        /// </summary>
        public static string Translate(string phrase, Prospector.dataSetHolderType dataSetHolder)
        {
            try
            {
                // An empty phrase returns at once; a null phrase fails inside StripChars and the
                // catch returns null.
                if (phrase == "")
                    return "";

                // The dataset must contain a "Translation Items" table before the holder's
                // TranslationTable is used at all.
                if (dataSetHolder.dataSetProspector.Tables["Translation Items"] == null)
                    return phrase;

                DataTable translationTable = dataSetHolder.TranslationTable;

                if (translationTable == null)
                    return phrase;

                string start, end;
                string token = phrase;

                // StripChars works on a copy so the untouched phrase remains available for every
                // fallback return.
                StripChars(ref token, out start, out end);

                // Rows.Find needs a primary key on the table; without one it throws and the catch
                // returns the phrase. Example: "<= Amount:" looks up "Amount" and, if that row's
                // Translation is "X", returns "<= X:".
                DataRow rowFound = translationTable.Rows.Find(token.Trim());

                if (rowFound == null)
                    return phrase;

                return start + rowFound["Translation"].ToString() + end;
            }
            catch
            {
                return phrase;
            }
        }
        /// <summary>
        /// Types are compared exactly, so a subclass of Label or Button gets no text change of its
        /// own, though its children are still visited; LinkLabel and MenuStrip need their own
        /// branches for the same reason.
        /// </summary>
        private static void TranslateFormRecursive(Control control, Prospector.dataSetHolderType dataSetHolder)
        {
            if (control.GetType() == typeof(Label))
            {
                Label label = (Label)control;
                label.Text = Translation.Translate(label.Text, dataSetHolder);
            }
            else if (control.GetType() == typeof(LinkLabel))
            {
                LinkLabel linkLabel = (LinkLabel)control;
                linkLabel.Text = Translation.Translate(linkLabel.Text, dataSetHolder);
            }
            else if (control.GetType() == typeof(Button))
            {
                Button button = (Button)control;
                button.Text = Translation.Translate(button.Text, dataSetHolder);
            }
            else if (control.GetType() == typeof(CheckBox))
            {
                CheckBox checkBox = (CheckBox)control;
                checkBox.Text = Translation.Translate(checkBox.Text, dataSetHolder);
            }
            else if (control.GetType() == typeof(RadioButton))
            {
                RadioButton radioButton = (RadioButton)control;
                radioButton.Text = Translation.Translate(radioButton.Text, dataSetHolder);
            }
            else if (control.GetType() == typeof(GroupBox))
            {
                GroupBox groupBox = (GroupBox)control;
                groupBox.Text = Translation.Translate(groupBox.Text, dataSetHolder);
            }
            else if (control.GetType() == typeof(TabControl))
            {
                // Only tab captions change here; the pages are also children of the TabControl, so
                // the recursion below reaches their controls.
                TabControl tabControl = (TabControl)control;
                foreach (TabPage tabPage in tabControl.TabPages)
                {
                    tabPage.Text = Translation.Translate(tabPage.Text, dataSetHolder);
                }
            }
            else if (control.GetType() == typeof(DataGrid))
            {
                DataGrid dataGrid = (DataGrid)control;
                dataGrid.CaptionText = Translation.Translate(dataGrid.CaptionText, dataSetHolder);
                // Only the first table style's column headers are translated; any further styles
                // keep their text.
                if (dataGrid.TableStyles.Count > 0)
                {
                    foreach (DataGridColumnStyle c in dataGrid.TableStyles[0].GridColumnStyles)
                    {
                        c.HeaderText = Translation.Translate(c.HeaderText, dataSetHolder);
                    }
                }
            }
            else if (control.GetType() == typeof(DataGridView))
            {
                DataGridView dGridView = (DataGridView)control;
                if (dGridView.Columns.Count > 0)
                {
                    foreach (DataGridViewColumn c in dGridView.Columns)
                    {
                        c.HeaderText = Translation.Translate(c.HeaderText, dataSetHolder);
                    }
                }
            }
            else if (control.GetType() == typeof(ComboBox))
            {
                ComboBox comboBox = (ComboBox)control;
                TranslateComboBox(comboBox, dataSetHolder);
            }
            else if (control.GetType() == typeof(ToolStrip))
            {
                ToolStrip toolStrip = (ToolStrip)control;
                // Only top-level items are translated; drop-down sub-items are not visited.
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    item.Text = Translation.Translate(item.Text, dataSetHolder);
                }
            }
            else if (control.GetType() == typeof(MenuStrip))
            {
                MenuStrip ms = (MenuStrip)control;
                foreach (ToolStripItem item in ms.Items)
                {
                    item.Text = Translation.Translate(item.Text, dataSetHolder);
                }
            }
            else if (control.GetType() == typeof(ContextMenuStrip))
            {
                ContextMenuStrip cms = (ContextMenuStrip)control;
                foreach (ToolStripItem item in cms.Items)
                {
                    item.Text = Translation.Translate(item.Text, dataSetHolder);
                }
            }

            // Recursion runs whether or not a branch matched, so plain containers such as panels
            // are still walked.
            foreach (Control c in control.Controls)
            {
                Translation.TranslateFormRecursive(c, dataSetHolder);
            }
        }
        /// <summary>
        /// Translates the form's own caption, then every child control in the tree.
        /// </summary>
        public static void TranslateForm(Form form, Prospector.dataSetHolderType dataSetHolder)
        {
            form.Text = Translation.Translate(form.Text, dataSetHolder);
            foreach (Control control in form.Controls)
            {
                Translation.TranslateFormRecursive(control, dataSetHolder);
            }
        }
        /// <summary>
        /// Unlike TranslateForm, the user control's own Text is left as it is; only its children
        /// are translated.
        /// </summary>
        public static void TranslateUserControl(UserControl userControl, Prospector.dataSetHolderType dataSetHolder)
        {
            foreach (Control control in userControl.Controls)
            {
                Translation.TranslateFormRecursive(control, dataSetHolder);
            }
        }
        /// <summary>
        /// Walks the panel's children with the same recursion, so a split container's two panels
        /// can be translated separately.
        /// </summary>
        public static void TranslateSpliterPanel(SplitterPanel splitterPanel, Prospector.dataSetHolderType dataSetHolder)
        {
            foreach (Control control in splitterPanel.Controls)
            {
                Translation.TranslateFormRecursive(control, dataSetHolder);
            }
        }
        #endregion
    }
}
