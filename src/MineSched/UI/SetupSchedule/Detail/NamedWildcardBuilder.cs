/*
 * Dialog for typing a predecessor and a successor wildcard expression for one manual or location
 * precedence row, showing each matched predecessor with the successors that go with it, and on OK
 * passing both expressions to NamedWildcardHelper to add named wildcard location definitions. Each
 * key press in either text edit goes through ValidateWildcardField, which predicts the text the
 * key will produce, checks both fields against each other and sets error marks. The grid refresh
 * is deferred: UpdateDataSourcesWhenIdle hands the latest text to a BackgroundDataSourceUpdater,
 * whose timer calls UpdateDataSources once typing pauses. UpdateDataSources rebuilds the matched
 * precedence binding list, and its ListChanged event drives the column caption counters. Init
 * needs the controls from InitializeComponent, and DisposeAndClose stops the timer and the helper
 * before closing.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Data;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;

using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.Util.Localization;
using MineSched.Reflection;
using MineSched.UI.Core.Properties;

using Resources = MineSched.UI.Properties.Resources;
#endregion
namespace MineSched.UI.SetupSchedule.Detail
{
    public class NamedWildcardBuilder : Form
    {
        /// <summary>
        /// Passed through unchanged to NamedWildcardHelper.AddNamedWildcardLocationDefinitions when
        /// OK is clicked.
        /// </summary>
        private System.Collections.Generic.IDictionary<String, INamedObject> namedObjectsLookup;
        /// <summary>
        /// Set only by the ManualPrecedence constructor; it stays null when the LocationPrecedence
        /// constructor is used.
        /// </summary>
        readonly ManualPrecedence currentManualPrecedenceGridRow;
        /// <summary>
        /// Set only by the LocationPrecedence constructor; it stays null when the ManualPrecedence
        /// constructor is used.
        /// </summary>
        readonly LocationPrecedence currentLocationPrecedenceGridRow;
        /// <summary>
        /// Chooses which of the two row fields, and so which AddNamedWildcardLocationDefinitions
        /// overload, the OK click uses.
        /// </summary>
        readonly bool isHandlingManualPrecedence = false;
        /// <summary>
        /// Created in Init and seeded by InitData with the distinct node names; it produces the
        /// matched predecessor rows and their successor lists, and DisposeAndClose disposes it.
        /// </summary>
        NamedWildcardHelper namedWildcardHelper;

        /// <summary>
        /// Holds the most recent edit until the timer finds typing has paused.
        /// </summary>
        BackgroundDataSourceUpdater backgroundDataSourceUpdater;

        /// <summary>
        /// Distinct node names, compared without regard to case; its count also sets the update
        /// lag.
        /// </summary>
        HashSet<String> currentSequenceNodeNames;
        /// <summary>
        /// Runs on every change to MatchedPrecedenceBindingList so the captions and successorsCount
        /// follow the rows shown.
        /// </summary>
        private void OnMatchedPrecedenceListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateCounters();
        }


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private TextEdit predecessorTextEdit;
        private TextEdit successorTextEdit;

        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;
        private DevExpress.XtraGrid.GridControl gridControlMatchedPrecedences;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private PanelControl panelControl3;
        private LabelControl labelSuccessor;
        private LabelControl labelPredecessor;
        private BindingSource bindingSourceMatchedPrecedenceList;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colPredecessorName;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessorNamesList;
        private DevExpress.XtraGrid.Columns.GridColumn colPredecessorName1;
        private DevExpress.XtraGrid.Columns.GridColumn colMatchingSuccessorNames;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private PanelControl panelControl5;
        private PanelControl panelControl4;
        private DevExpress.XtraGrid.Columns.GridColumn colPredecessorInterpretation;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;

        public NamedWildcardBuilder(IEnumerable<String> sequenceNodeNames,
            IDictionary<String, INamedObject> namedObjectsLookup, 
            ManualPrecedence manualPrecedenceGridRow, 
            String currentEditedText, 
            Boolean currentFieldIsPredecessor, 
            HashSet<LocationDefinition> namedWildcardLocationDefinitions)
        {
            // Must run before Init, because Init reads and writes the text edits, the grid binding
            // source and the OK button.
            InitializeComponent();
            // The manual row overload; the flag tells the OK handler to use
            // currentManualPrecedenceGridRow.
            isHandlingManualPrecedence = true;
            this.namedObjectsLookup = namedObjectsLookup;
            this.currentManualPrecedenceGridRow = manualPrecedenceGridRow;
            this.Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;

            // Sets the edited field's text and runs the first validation, so the dialog opens
            // showing matches for the existing expression.
            Init(sequenceNodeNames, currentEditedText, currentFieldIsPredecessor, namedWildcardLocationDefinitions);
        }

        public NamedWildcardBuilder(IEnumerable<String> sequenceNodeNames,
            IDictionary<String, INamedObject> namedObjectsLookup,
            LocationPrecedence locationPrecedenceGridRow, 
            String currentEditedText, 
            Boolean currentFieldIsPredecessor, 
            HashSet<LocationDefinition> namedWildcardLocationDefinitions)
        {
            // The location row overload; it matches the other constructor except that the row goes
            // to currentLocationPrecedenceGridRow and the flag is false.
            InitializeComponent();
            isHandlingManualPrecedence = false;
            this.namedObjectsLookup = namedObjectsLookup;
            this.currentLocationPrecedenceGridRow = locationPrecedenceGridRow;
            this.Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;

            Init(sequenceNodeNames, currentEditedText, currentFieldIsPredecessor, namedWildcardLocationDefinitions);
        }
        DXErrorProvider dxErrorProvider;
        /// <summary>
        /// Rows shown in the grid through bindingSourceMatchedPrecedenceList; UpdateDataSources
        /// replaces them, or clears their successor lists, on each deferred update.
        /// </summary>
        private FixedBindingList<NamedWildcardHelper.MatchedPrecedence> MatchedPrecedenceBindingList { get; set; }

        // These will not be modified by the user in this UI
        private HashSet<LocationDefinition> NamedWildcardLocationDefinitions { get; set; }

        /// <summary>
        /// Small class used to update the list of matching predecessors
        /// after the gui has been idle for a while.
        /// </summary>
        internal class BackgroundDataSourceUpdater
        {
            /// <summary>
            /// Timer period in milliseconds, read only when Run creates the timer, so SetUpdateLag
            /// must be called before Run to take effect.
            /// </summary>
            int lagInterval = 300;
            /// <summary>
            /// Created once by Run and kept ticking until Dispose; ticks that find no pending
            /// builder return without doing anything.
            /// </summary>
            private Timer timer;

            /// <summary>
            /// The form to update, or null when nothing is pending; Update sets it back to null
            /// after one refresh, so later ticks do nothing until the next edit.
            /// </summary>
            public NamedWildcardBuilder NamedWildcardBuilder { get; set; }
            public TextEdit FieldToValidate { get; set; }
            public String NewText { get; set; }
            public Boolean IsValid { get; set; }
            /// <summary>
            /// Set by each edit and cleared by the first tick after it, so an update waits for a
            /// tick with no edit since the one before.
            /// </summary>
            public Boolean NewData { get; set; }

            /// <summary>
            /// Updates the display once the person has
            /// stopped typing for a certain period of time
            /// </summary>
            public void Update(Object stateInfo, EventArgs eventArgs)
            {
                // Nothing is pending, so the tick is ignored and the timer keeps running.
                if (NamedWildcardBuilder == null)
                {
                    return;
                }
                lock (NamedWildcardBuilder)
                {
                    // ignore overlapping calls
                    timer.Stop();
                    // An edit came in during the last interval, so this tick only clears the flag
                    // and waits one more interval. With a 100 ms lag and a final key press at time
                    // 0, the first tick clears NewData and the next one, between 100 and 200 ms
                    // later, runs the update.
                    if (NewData)
                    {
                        NewData = false;
                    }
                    else
                    {

                        if (NamedWildcardBuilder != null)
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // Update the source with the new data
                            NamedWildcardBuilder.UpdateDataSources(FieldToValidate, NewText, IsValid);

                            // Marks the pending edit as handled, so the ticks that follow return
                            // early at the top.
                            NamedWildcardBuilder = null;

                            Cursor.Current = Cursors.Default;
                        }
                    }
                    // Restarts the timer that was stopped on entry, in both branches.
                    timer.Start();
                }
            }

            public void Dispose()
            {
                // Unhooks the Tick handler before disposing so no Update can run afterwards; the
                // null check makes a second call do nothing.
                if (timer != null)
                {
                    timer.Tick -= Update;
                    timer.Enabled = false;
                    timer.Dispose();
                    timer = null;
                }
            }

            public void Run()
            {
                // Only the first call creates and starts the timer; later calls rely on the
                // NewData flag and the timer already running.
                if (timer == null)
                {
                    timer = new Timer
                    {
                        Interval = lagInterval
                    };

                    timer.Tick += Update;
                    timer.Start();
                }
            }

            public void SetUpdateLag(int searchCandidatesCount)
            {
                // More than 1000 candidate names gives a 300 ms wait, otherwise 100 ms; for
                // example 1000 names gives 100 ms and 1001 gives 300 ms.
                lagInterval = searchCandidatesCount > 1000 ? 300 : 100;
            }
        }

        /// <summary>
        /// Treats the text as empty when it is null, empty or all whitespace, or when it equals the
        /// prompt once spaces are removed from both. For a prompt of "a b", the texts " ab" and "a
        /// b" both count as empty, because the editor may be displaying the prompt as its text.
        /// </summary>
        public static bool IsEmptyExpression(String nullText, String text)
        {
            return String.IsNullOrEmpty(text)
                                   || String.IsNullOrEmpty(text.Trim())
                                   || text.Replace(" ", String.Empty).Equals(nullText.Replace(" ", String.Empty));
        }


        /// <summary>
        /// Escape is reported as handled and never reaches the base class, so it does not trigger
        /// the form's CancelButton; the dialog closes only through the OK and Cancel handlers.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Localized captions are applied here, when the form loads, after the constructor has
            // run.
            Text = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardBuilderTitle));

            // The prompts were already set in Init, which must read them to work out the
            // empty-text values before the first validation; here they are set again from the same
            // resources.
            predecessorTextEdit.Properties.NullValuePrompt = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardBuilder_InitializeComponent_Predecessor_NullValuePrompt));
            successorTextEdit.Properties.NullValuePrompt = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardBuilder_InitializeComponent_Successor_NullValuePrompt));

            labelPredecessor.Text = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardLabelPredecessor));
            labelSuccessor.Text = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardLabelSuccessor));

            simpleButtonOK.Text = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardOKButton));
            simpleButtonCancel.Text = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardCancelButton));
            // This title item is added to both new super tips below, so the two text edits share
            // one item instance.
            var toolTipTitleItem1 = new ToolTipTitleItem
            {
                LeftIndent = 6,
                Text = Localizer.Format(() => Resources.NamedWildCardToolTipHelp)
            };

            // Replaces the super tip built in InitializeComponent with one made from localized
            // resources.
            predecessorTextEdit.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(()=>Resources.NamedWildCardPredecessorToolTip),
                Localizer.Format(()=>Resources.NamedWildCardPredecessorToolTipTitle),
                null);
            predecessorTextEdit.SuperTip.Items.Add(toolTipTitleItem1);
            successorTextEdit.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(()=>Resources.NamedWildCardSuccessorToolTip),
                Localizer.Format(()=>Resources.NamedWildCardSuccessorToolTipTitle),
                null);
            successorTextEdit.SuperTip.Items.Add(toolTipTitleItem1);
        }

        /// <summary>
        /// If the text counts as empty, the editor either shows the prompt as real text in gray
        /// italics or, when fromClick is set, is cleared so the user can start typing. Text that is
        /// not empty gets the regular font and the window text color back. The font is replaced
        /// only when its italic state has to change.
        /// </summary>
        private static void SetPromptAndFont(TextEdit textEditSender, String text, Boolean fromClick = false)
        {
            if (textEditSender != null)
            {
                var repositoryItemTextEdit = textEditSender.Properties;
                if (repositoryItemTextEdit != null)
                {
                    if (IsEmptyExpression(repositoryItemTextEdit.NullValuePrompt, text))
                    {
                        if (fromClick)
                        {
                            // A click on a field showing the prompt removes it, so typing does not
                            // add to the prompt text.
                            textEditSender.Text = String.Empty;
                            return;
                        }
                        // Writing the prompt into Text is why IsEmptyExpression compares against
                        // the prompt as well as checking for blank text.
                        textEditSender.Text = repositoryItemTextEdit.NullValuePrompt;
                        if (!repositoryItemTextEdit.Appearance.Font.Italic)
                        {
                            repositoryItemTextEdit.Appearance.Font = new Font(repositoryItemTextEdit.Appearance.Font, FontStyle.Italic);
                            repositoryItemTextEdit.Appearance.ForeColor = Color.Gray;    
                        }
                        return;
                    }
                    if (repositoryItemTextEdit.Appearance.Font.Italic)
                    {
                        repositoryItemTextEdit.Appearance.Font = new Font(repositoryItemTextEdit.Appearance.Font, FontStyle.Regular);
                        repositoryItemTextEdit.Appearance.ForeColor = SystemColors.WindowText;
                    }
                }
            }
        }

        /// <summary>
        /// Handles CustomDisplayText for both text edits. It changes only the font and color, using
        /// the same empty test as SetPromptAndFont, and leaves the displayed text alone.
        /// </summary>
        private void ToggleCustomFont(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            var textEditSender = sender as TextEdit;
            if (textEditSender != null)
            {
                var repositoryItemTextEdit = textEditSender.Properties;
                if (repositoryItemTextEdit != null)
                {
                    // A null value counts as empty here, because ToString cannot be called on it.
                    if (e.Value == null || IsEmptyExpression(repositoryItemTextEdit.NullValuePrompt, e.Value.ToString()))
                    {
                        if (!repositoryItemTextEdit.Appearance.Font.Italic)
                        {
                            repositoryItemTextEdit.Appearance.Font = new Font(repositoryItemTextEdit.Appearance.Font, FontStyle.Italic);
                            repositoryItemTextEdit.Appearance.ForeColor = Color.Gray;    
                        }
                        return;
                    }
                    if (repositoryItemTextEdit.Appearance.Font.Italic)
                    {
                        repositoryItemTextEdit.Appearance.Font = new Font(repositoryItemTextEdit.Appearance.Font, FontStyle.Regular);
                        repositoryItemTextEdit.Appearance.ForeColor = SystemColors.WindowText;
                    }
                }
            }
        }

        /// <summary>
        /// Sets up shared state in the order the first validation needs: updater and lag, helper,
        /// error provider, the empty binding list and the prompt values, then the edited field's
        /// text. Only after that are the helper seeded and the predecessor validated. The binding
        /// source and the ListChanged handler are connected after that validation, and the deferred
        /// update it schedules runs only once the timer ticks.
        /// </summary>
        private void Init(IEnumerable<String> sequenceNodeNames, String currentEditedText,
                                 Boolean currentFieldIsPredecessor, HashSet<LocationDefinition> namedWildcardLocationDefinitions)
        {
            backgroundDataSourceUpdater = new BackgroundDataSourceUpdater();
            namedWildcardHelper = new NamedWildcardHelper();

            // The sequenceNodeNames might be a list of non-unique values: e.g.
            // contain multiple instances of "convey", whereas we only need one
            // instance anyway
            currentSequenceNodeNames = new HashSet<String>(sequenceNodeNames, StringComparer.OrdinalIgnoreCase);
            // Uses the distinct count, so the lag is chosen before Run creates the timer.
            backgroundDataSourceUpdater.SetUpdateLag(currentSequenceNodeNames.Count);

            NamedWildcardLocationDefinitions = namedWildcardLocationDefinitions;

            dxErrorProvider = new DXErrorProvider(this);
            MatchedPrecedenceBindingList = new FixedBindingList<NamedWildcardHelper.MatchedPrecedence>();

            predecessorTextEdit.Properties.NullValuePrompt = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardBuilder_InitializeComponent_Predecessor_NullValuePrompt));
            successorTextEdit.Properties.NullValuePrompt = String.Format("{0}", Localizer.Format(() => Resources.NamedWildcardBuilder_InitializeComponent_Successor_NullValuePrompt));
            // Spaces are stripped once here; IsEmptyExpression strips them again, which leaves
            // these values unchanged.
            predecessorNullText = predecessorTextEdit.Properties.NullValuePrompt.Replace(" ", String.Empty);
            successorNullText = successorTextEdit.Properties.NullValuePrompt.Replace(" ", String.Empty);

            // Only the field being edited in the calling grid is filled in and focused; the other
            // one starts empty.
            if (currentFieldIsPredecessor)
            {
                predecessorTextEdit.Text = currentEditedText;
                predecessorTextEdit.Select();
            }
            else
            {
                successorTextEdit.Text = currentEditedText;
                successorTextEdit.Select();
            }

            // Initialise the data and re-validate the predecessor
            namedWildcardHelper.InitData(currentSequenceNodeNames);
            // isInitializing skips the key-press prediction, so the text placed above is validated
            // as it is.
            ValidateWildcardField(predecessorTextEdit, false, true);
            bindingSourceMatchedPrecedenceList.DataSource = MatchedPrecedenceBindingList;
            MatchedPrecedenceBindingList.ListChanged += OnMatchedPrecedenceListChanged;
            // The initial validation ran before ListChanged was hooked up, so the captions are set
            // here once directly.
            UpdateCounters();
        }

        private void UpdateCounters()
        {
            // The first caption counts rows and the last sums CountSuccessors over them; for
            // example 3 rows with 2, 0 and 5 successors give captions starting "3" and "7".
            colPredecessorName1.Caption = $"{MatchedPrecedenceBindingList.Count} {Localizer.Format(() => Resources.NamedWildcardBuilderPredecessorsSpecified)}";
            colPredecessorInterpretation.Caption = $"{Localizer.Format(() => Resources.NamedWildcardBuilderInterpretation)}";

            // Also stored for ClearSuccessorLists, which skips its work when this is zero.
            successorsCount = MatchedPrecedenceBindingList.Sum(row => row.CountSuccessors);

            colMatchingSuccessorNames.Caption = $"{successorsCount} {Localizer.Format(() => Resources.NamedWildcardBuilderMatchingSuccessorsFound)}";
        }

        /// <summary>
        /// Prompt texts with spaces removed, used by PredecessorIsEmpty and SuccessorIsEmpty.
        /// </summary>
        String predecessorNullText;
        String successorNullText;
        int successorsCount;

        /// <summary>
        /// KeyPress fires before the editor applies the key, so when neither validating nor
        /// initializing this method first works out the text the key will produce and checks that
        /// text. It then validates both fields against each other, sets error marks, enables OK
        /// only when both fields pass, and schedules the grid refresh. isFieldValidating is true
        /// for the Validating event, where errors also raise a dialog box.
        /// </summary>
        private void ValidateWildcardField(TextEdit fieldToValidate, Boolean isFieldValidating,
                                                 Boolean isInitializing, char charPressed = '@')
        {
            int selectionStart = fieldToValidate.SelectionStart;
            var predecessorFieldIsBeingValidated = fieldToValidate.Equals(predecessorTextEdit);

            String text = fieldToValidate.Text;
            var emptyExpression = predecessorFieldIsBeingValidated ? PredecessorIsEmpty(text) : SuccessorIsEmpty(text);
            var selectionLength = fieldToValidate.SelectionLength;

            // A field that shows its prompt is treated as blank with the caret at 0, so the first
            // key typed replaces the prompt rather than being inserted into it.
            if (emptyExpression)
            {
                text = String.Empty;
                fieldToValidate.Text = String.Empty;
                selectionStart = 0;
            }

            if (!isFieldValidating && !isInitializing)
            {
                // With a selection, Backspace and Delete remove it, and any other key replaces it
                // with the character, or with the clipboard text for Ctrl+V (22). For "abcd" with
                // "bc" selected (start 1, length 2), typing 'x' gives "axd".
                if (selectionLength > 0)
                {
                    switch (charPressed)
                    {
                        // Ctrl+C (3) leaves the text unchanged.
                        case (char)3: // Copy
                            break;
                        case (char)8: // Backspace
                            text = text.Remove(selectionStart, fieldToValidate.SelectionLength); // Deletion
                            break;
                        case (char)127: // Delete
                            text = text.Remove(selectionStart, fieldToValidate.SelectionLength); // Deletion
                            break;
                        default:
                            text = text.Remove(selectionStart, fieldToValidate.SelectionLength);
                            text = text.Insert(selectionStart,
                                charPressed == (char) 22 ? Clipboard.GetText() : charPressed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            break;
                    }
                }
                else
                {
                    // Backspace with no selection removes the character before the caret; for
                    // "abc" with the caret at 2 the result is "a" plus "c", giving "ac". At
                    // position 0 nothing changes.
                    if (charPressed == (char)8 && text.Length > 0 && selectionStart > 0)
                    {
                        text = text.Substring(0, selectionStart - 1) 
                            + (selectionStart < text.Length ? text.Substring(selectionStart) : String.Empty);
                    }
                    else if (charPressed == (char)127 && text.Length > 0)
                    {
                        // Delete with no selection removes the character after the caret; for
                        // "abc" with the caret at 1 the result is "a" plus "c", giving "ac", and
                        // at the end of the text nothing is removed.
                        text = text.Substring(0, selectionStart) 
                            + (selectionStart + 1 < text.Length ? text.Substring(selectionStart + 1) : String.Empty);
                    }
                    else
                    {
                        if (charPressed == (char) 3)
                        {
                            // Copy
                        }
                        else
                        {
                            // Inserts the typed character, or the clipboard text for Ctrl+V (22),
                            // at the caret; typing 'x' at 1 in "abc" gives "axbc".
                            text = text.Insert(selectionStart,
                                 charPressed == (char) 22 ? Clipboard.GetText() : charPressed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                }
            }
            // Captured before this round of SetError calls, so later code can tell whether a
            // predecessor error has just been cleared.
            var previouslyHadAnError = dxErrorProvider.HasErrors && dxErrorProvider.GetControlsWithError().Contains(predecessorTextEdit);
            var updatePredecessors = false;
            // Emptiness is checked again on the predicted text, because the key may have emptied
            // the field or filled it in.
            emptyExpression = predecessorFieldIsBeingValidated ? PredecessorIsEmpty(text) : SuccessorIsEmpty(text);

            if (emptyExpression)
            {
                dxErrorProvider.SetError(fieldToValidate, String.Empty);
            }
            SetPromptAndFont(fieldToValidate, text);

            String predecessorErrorMessage = String.Empty;
            String successorErrorMessage = String.Empty;

            String predecessorText = predecessorFieldIsBeingValidated ? text : predecessorTextEdit.Text;
            String successorText = predecessorFieldIsBeingValidated ? successorTextEdit.Text : text;

            // An empty field in the other editor counts as valid, so a single expression can still
            // enable OK.
            var otherFieldIsEmpty = predecessorFieldIsBeingValidated ? SuccessorIsEmpty(successorText) : PredecessorIsEmpty(predecessorText);

            // Each field is checked with both texts, so a valid expression in one field can still
            // fail because of the other field's contents.
            var currentIsValid = emptyExpression || NamedWildcardHelper.IsValidExpression(predecessorFieldIsBeingValidated, predecessorText, successorText, out predecessorErrorMessage);
            var otherIsValid = otherFieldIsEmpty || NamedWildcardHelper.IsValidExpression(!predecessorFieldIsBeingValidated, predecessorText, successorText, out successorErrorMessage);

            DisplayMessage(predecessorFieldIsBeingValidated, predecessorErrorMessage, currentIsValid, isFieldValidating);
            DisplayMessage(!predecessorFieldIsBeingValidated, successorErrorMessage, otherIsValid, isFieldValidating);

            // When the predecessor names something that does not exist, the same error is also put
            // on the successor field.
            if (predecessorFieldIsBeingValidated &&
                predecessorErrorMessage.Equals(Resources.NamedWildCardNonExistingError))
            {
                dxErrorProvider.SetError(successorTextEdit, predecessorErrorMessage, ErrorType.Critical);
            }
            else if (!predecessorFieldIsBeingValidated)
            {
                // When a successor edit makes the expressions agree again after the predecessor
                // had an error, the predecessor rows are rebuilt right away instead of waiting for
                // the timer.
                if (previouslyHadAnError)
                {
                    if (otherIsValid)
                    {
                        updatePredecessors = true;
                    }
                }
            }

            // OK follows the validity of both fields.
            simpleButtonOK.Enabled = currentIsValid && otherIsValid;

            // dxErrorProvider does not indicate anything until the fieldToValidate loses focus, so next time the other fieldToValidate
            // gets activated, we need to recalculate any predecessor successor.
            if (!isFieldValidating || (previouslyHadAnError && !dxErrorProvider.HasErrors))
            {
                // Work out what has changed and whether we should update the gui instantly...
                if (updatePredecessors)
                {
                    UpdateDataSources(predecessorTextEdit, predecessorText, true);
                }
                UpdateDataSourcesWhenIdle(fieldToValidate, text, currentIsValid);
            }
        }

        /// <summary>
        /// Surrogate function so that the field validating can occur faster.
        /// </summary>
        private void UpdateDataSourcesWhenIdle(TextEdit fieldToValidate, String newText, bool isValid)
        {
            // Each call overwrites the pending values, so only the latest edit is applied once
            // typing pauses.
            backgroundDataSourceUpdater.NamedWildcardBuilder = this;
            backgroundDataSourceUpdater.FieldToValidate = fieldToValidate;
            backgroundDataSourceUpdater.NewText = newText;
            backgroundDataSourceUpdater.IsValid = isValid;
            backgroundDataSourceUpdater.NewData = true;

            backgroundDataSourceUpdater.Run();
        }

        /// <summary>
        /// Clears or sets the error mark on the predecessor or successor editor; a message box is
        /// shown only on the Validating path, so typing never raises dialogs.
        /// </summary>
        private void DisplayMessage(Boolean isValidatingPredecessor, String message, Boolean isValid, Boolean isFieldValidating)
        {
            if (isValid)
            {
                dxErrorProvider.SetError(isValidatingPredecessor ? predecessorTextEdit : successorTextEdit, String.Empty);
            }
            else
            {
                dxErrorProvider.SetError(isValidatingPredecessor ? predecessorTextEdit : successorTextEdit, message, ErrorType.Critical);
                if (isFieldValidating)
                {
                    VistaDialog.ShowFromXML(() => Properties.DialogResources.NamedWildcardBuilder_Error, message);
                }
            }
        }
        /// <summary>
        /// Applies a validated edit to the grid rows. An empty predecessor clears every row. A
        /// valid predecessor edit rebuilds the rows from the helper's matches and then fills in
        /// successors. A valid successor edit clears and recomputes only the successor lists of the
        /// existing rows. An invalid edit clears either the rows or the successor lists.
        /// </summary>
        private void UpdateDataSources(TextEdit fieldToValidate, String newText, Boolean isValid)
        {
            var isHandlingPredecessor = fieldToValidate.Equals(predecessorTextEdit);
            // Get the predecessor addresses that match the given sued filter
            if (isValid)
            {
                if (PredecessorIsEmpty(predecessorTextEdit.Text))
                {
                    MatchedPrecedenceBindingList.Clear();
                }
                else
                {
                    if (isHandlingPredecessor) // predecessor is valid and was modified
                    {
                        String successorText = successorTextEdit.Text;
                        // Rows are cleared and refilled inside one UpdateBlock scope, which ends
                        // when the using block is left.
                        using (var anUpdateBlock = MatchedPrecedenceBindingList.UpdateBlock())
                        {
                            MatchedPrecedenceBindingList.Clear();
                            var predecessorPrecedences = namedWildcardHelper.GetMatchedPredecessorPrecedences(newText);
                            MatchedPrecedenceBindingList.AddRange(predecessorPrecedences);
                            // Successors are matched only when no error mark is set and the
                            // successor field has text; otherwise an empty successor expression is
                            // passed for the predecessor rows just built.
                            if (!dxErrorProvider.HasErrors && !SuccessorIsEmpty(successorText))
                            {
                                // Get the successors that should now be included in the successors list for each of the precedences
                                namedWildcardHelper.UpdatePrecedencesMatchingSuccessors(predecessorPrecedences, newText, successorText, true);
                            }
                            else
                            {
                                namedWildcardHelper.UpdatePrecedencesMatchingSuccessors(predecessorPrecedences, newText, String.Empty, true);
                            } 
                        }
                    }
                    else if (!PredecessorIsEmpty(predecessorTextEdit.Text)) // successor is valid and there's a non-empty preds string
                    {
                        ClearSuccessorLists();
                        // Spaces are removed from the predecessor expression before successors are
                        // matched against the existing rows.
                        var preds = predecessorTextEdit.Text.Replace(" ", String.Empty);
                        using (MatchedPrecedenceBindingList.UpdateBlock())
                        {
                            namedWildcardHelper.UpdatePrecedencesMatchingSuccessors(MatchedPrecedenceBindingList, preds, newText, false);
                        }
                    }
                }
            }
            else
            {
                if (isHandlingPredecessor)
                {
                    using (MatchedPrecedenceBindingList.UpdateBlock())
                    {
                        MatchedPrecedenceBindingList.Clear();
                    }
                }
                else // successor is invalid
                {
                    ClearSuccessorLists();
                }
            }

            // Called on every path so the grid shows the new row contents, including changes to
            // rows that stayed in the list.
            bindingSourceMatchedPrecedenceList.ResetBindings(false);
        }

        private void ClearSuccessorLists()
        {
            // Relies on successorsCount, which UpdateCounters keeps current; when no successors
            // are listed, the rows are left as they are.
            if (successorsCount > 0)
            {
                using (MatchedPrecedenceBindingList.UpdateBlock())
                {
                    foreach (var precedence in MatchedPrecedenceBindingList)
                    {
                        precedence.ClearSuccessors();
                    }
                    successorsCount = 0;
                }
            }
        }

        private void PredecessorTextEditKeyPress(object sender, KeyPressEventArgs e)
        {
            ValidateWildcardField(predecessorTextEdit, false, false, e.KeyChar);
        }

        private void PredecessorTextEditKeyDown(object sender, KeyEventArgs e)
        {
            // Delete produces no KeyPress character, so it is handled here as 127 with the same
            // prediction logic.
            if (e.KeyCode == Keys.Delete)
            {
                ValidateWildcardField(predecessorTextEdit, false, false, (char)127);
                // Once the predicted text is empty the key is marked handled, so the editor does
                // not process it again.
                if (PredecessorIsEmpty(predecessorTextEdit.Text))
                {
                    e.Handled = true;
                }
            }
        }

        private void PredecessorTextEditValidating(object sender, CancelEventArgs e)
        {
            // Runs when focus leaves the field; errors found here are also shown in a dialog box.
            ValidateWildcardField(predecessorTextEdit, true, false);
        }

        private void SuccessorTextEditKeyPress(object sender, KeyPressEventArgs e)
        {
            ValidateWildcardField(successorTextEdit, false, false, e.KeyChar);
        }

        private void SuccessorTextEditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Same Delete handling as the predecessor field, applied to the successor editor.
                ValidateWildcardField(successorTextEdit, false, false, (char)127);
                if (SuccessorIsEmpty(successorTextEdit.Text))
                {
                    e.Handled = true;
                }
            }
        }

        private void SuccessorTextEditValidating(object sender, CancelEventArgs e)
        {
            ValidateWildcardField(successorTextEdit, true, false);
        }

        private void TextEditMouseDown(object sender, MouseEventArgs e)
        {
            var textEditSender = sender as TextEdit;
            if (textEditSender != null)
            {
                // fromClick clears a displayed prompt, so clicking into an empty field leaves it
                // blank for typing.
                SetPromptAndFont(textEditSender, textEditSender.Text, true);
            }
        }

        private void ExpressionTextEditEnter(object sender, EventArgs e)
        {
            var textEditSender = sender as TextEdit;
            if (textEditSender != null)
            {
                // On focus, a blank field shows the prompt in gray italics and a filled field gets
                // the regular font.
                SetPromptAndFont(textEditSender, textEditSender.Text);
            }
        }

        private void SimpleButtonOkMouseClick(object sender, MouseEventArgs e)
        {
            // Finish the editing operation by adding the named wildcard location definitions
            String predecessor = predecessorTextEdit.Text;
            String successor = successorTextEdit.Text;
            // The emptiness flags are worked out here because either text may still hold its
            // prompt.
            var preedecessorIsEmpty = PredecessorIsEmpty(predecessor);
            var successorIsEmpty = SuccessorIsEmpty(successor);
            // The constructor used decides which row is passed to the helper.
            if (isHandlingManualPrecedence)
            {
               NamedWildcardHelper.AddNamedWildcardLocationDefinitions(this.NamedWildcardLocationDefinitions,
                this.namedObjectsLookup, currentManualPrecedenceGridRow, preedecessorIsEmpty, predecessor, successorIsEmpty, successor);   
            }
            else
            {
                NamedWildcardHelper.AddNamedWildcardLocationDefinitions(this.NamedWildcardLocationDefinitions,
                this.namedObjectsLookup, currentLocationPrecedenceGridRow, preedecessorIsEmpty, predecessor, successorIsEmpty, successor);  
            }
            // Both the OK and the Cancel path close through DisposeAndClose.
            DisposeAndClose();
        }

        private bool SuccessorIsEmpty(string successorText)
        {
            // Compares against the successor prompt with spaces removed, so displayed prompt text
            // counts as empty.
            return IsEmptyExpression(successorNullText, successorText);
        }

        private bool PredecessorIsEmpty(string predecessorText)
        {
            return IsEmptyExpression(predecessorNullText, predecessorText);
        }

        private void SimpleButtonCancelMouseClick(object sender, MouseEventArgs e)
        {
            // Closes without adding any definitions.
            DisposeAndClose();
        }

        private void DisposeAndClose()
        {
            // Unhooked first, so changes to the list while closing do not recompute counters.
            MatchedPrecedenceBindingList.ListChanged -= OnMatchedPrecedenceListChanged;
            // Stopping the timer before the helper is disposed prevents a later tick from calling
            // UpdateDataSources on the disposed helper.
            backgroundDataSourceUpdater.Dispose();
            namedWildcardHelper.Dispose();
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns bindingSourceMatchedPrecedenceList, because it was
            // created with that container, so the binding source is disposed here.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support- do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NamedWildcardBuilder));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            this.predecessorTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.successorTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridControlMatchedPrecedences = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceMatchedPrecedenceList = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPredecessorName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPredecessorInterpretation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colMatchingSuccessorNames = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.labelSuccessor = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelPredecessor = new DevExpress.XtraEditors.LabelControl();
            this.colPredecessorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessorNamesList = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.predecessorTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.successorTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMatchedPrecedences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMatchedPrecedenceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // predecessorTextEdit
            // 
            resources.ApplyResources(this.predecessorTextEdit, "predecessorTextEdit");
            this.predecessorTextEdit.Name = "predecessorTextEdit";
            this.predecessorTextEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("predecessorTextEdit.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.LeftIndent = 6;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            toolTipTitleItem2.LeftIndent = 6;
            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.predecessorTextEdit.SuperTip = superToolTip1;
            this.predecessorTextEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ToggleCustomFont);
            this.predecessorTextEdit.Enter += new System.EventHandler(this.ExpressionTextEditEnter);
            this.predecessorTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PredecessorTextEditKeyDown);
            this.predecessorTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PredecessorTextEditKeyPress);
            this.predecessorTextEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextEditMouseDown);
            this.predecessorTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.PredecessorTextEditValidating);
            // 
            // successorTextEdit
            // 
            resources.ApplyResources(this.successorTextEdit, "successorTextEdit");
            this.successorTextEdit.Name = "successorTextEdit";
            this.successorTextEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("successorTextEdit.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(toolTipTitleItem3, "toolTipTitleItem3");
            toolTipItem2.LeftIndent = 6;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            toolTipTitleItem4.LeftIndent = 6;
            resources.ApplyResources(toolTipTitleItem4, "toolTipTitleItem4");
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.successorTextEdit.SuperTip = superToolTip2;
            this.successorTextEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ToggleCustomFont);
            this.successorTextEdit.Enter += new System.EventHandler(this.ExpressionTextEditEnter);
            this.successorTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SuccessorTextEditKeyDown);
            this.successorTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuccessorTextEditKeyPress);
            this.successorTextEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextEditMouseDown);
            this.successorTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SuccessorTextEditValidating);
            // 
            // panelControl1
            // 
            this.panelControl1.CausesValidation = false;
            this.panelControl1.Controls.Add(this.simpleButtonOK);
            this.panelControl1.Controls.Add(this.simpleButtonCancel);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SimpleButtonOkMouseClick);
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.CausesValidation = false;
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SimpleButtonCancelMouseClick);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gridControlMatchedPrecedences);
            this.panelControl2.Controls.Add(this.panelControl3);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // gridControlMatchedPrecedences
            // 
            this.gridControlMatchedPrecedences.DataSource = this.bindingSourceMatchedPrecedenceList;
            resources.ApplyResources(this.gridControlMatchedPrecedences, "gridControlMatchedPrecedences");
            this.gridControlMatchedPrecedences.MainView = this.gridView1;
            this.gridControlMatchedPrecedences.Name = "gridControlMatchedPrecedences";
            this.gridControlMatchedPrecedences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoEdit2,
            this.repositoryItemMemoEdit3});
            this.gridControlMatchedPrecedences.ShowOnlyPredefinedDetails = true;
            this.gridControlMatchedPrecedences.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // bindingSourceMatchedPrecedenceList
            // 
            this.bindingSourceMatchedPrecedenceList.DataSource = typeof(MineSched.Model.NamedWildcardHelper.MatchedPrecedence);
            // 
            // gridView1
            // 
            this.gridView1.AppearancePrint.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.AppearancePrint.EvenRow.BackColor")));
            this.gridView1.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridView1.AppearancePrint.OddRow.Options.UseBackColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPredecessorName1,
            this.colPredecessorInterpretation,
            this.colMatchingSuccessorNames});
            this.gridView1.GridControl = this.gridControlMatchedPrecedences;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsPrint.EnableAppearanceOddRow = true;
            this.gridView1.OptionsPrint.UsePrintStyles = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // colPredecessorName1
            // 
            this.colPredecessorName1.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colPredecessorName1, "colPredecessorName1");
            this.colPredecessorName1.FieldName = "PredecessorName";
            this.colPredecessorName1.Name = "colPredecessorName1";
            this.colPredecessorName1.OptionsColumn.AllowEdit = false;
            this.colPredecessorName1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPredecessorName1.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPredecessorName1.OptionsColumn.AllowMove = false;
            this.colPredecessorName1.OptionsColumn.AllowShowHide = false;
            // 
            // colPredecessorInterpretation
            // 
            this.colPredecessorInterpretation.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colPredecessorInterpretation.AppearanceCell.ForeColor")));
            this.colPredecessorInterpretation.AppearanceCell.Options.UseForeColor = true;
            this.colPredecessorInterpretation.AppearanceCell.Options.UseTextOptions = true;
            this.colPredecessorInterpretation.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.colPredecessorInterpretation.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.colPredecessorInterpretation.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colPredecessorInterpretation.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colPredecessorInterpretation, "colPredecessorInterpretation");
            this.colPredecessorInterpretation.ColumnEdit = this.repositoryItemMemoEdit3;
            this.colPredecessorInterpretation.FieldName = "PredecessorWildcardInterpretationsAsString";
            this.colPredecessorInterpretation.MinWidth = 50;
            this.colPredecessorInterpretation.Name = "colPredecessorInterpretation";
            this.colPredecessorInterpretation.OptionsColumn.AllowEdit = false;
            this.colPredecessorInterpretation.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPredecessorInterpretation.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPredecessorInterpretation.OptionsColumn.AllowMove = false;
            this.colPredecessorInterpretation.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemMemoEdit3
            // 
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            this.repositoryItemMemoEdit3.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // 
            // colMatchingSuccessorNames
            // 
            this.colMatchingSuccessorNames.AppearanceCell.Options.UseTextOptions = true;
            this.colMatchingSuccessorNames.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.colMatchingSuccessorNames.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colMatchingSuccessorNames, "colMatchingSuccessorNames");
            this.colMatchingSuccessorNames.ColumnEdit = this.repositoryItemMemoEdit2;
            this.colMatchingSuccessorNames.FieldName = "MatchingSuccessorNamesAsString";
            this.colMatchingSuccessorNames.Name = "colMatchingSuccessorNames";
            this.colMatchingSuccessorNames.OptionsColumn.AllowEdit = false;
            this.colMatchingSuccessorNames.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colMatchingSuccessorNames.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colMatchingSuccessorNames.OptionsColumn.AllowMove = false;
            this.colMatchingSuccessorNames.OptionsColumn.AllowShowHide = false;
            this.colMatchingSuccessorNames.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl3.Appearance.BackColor")));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Controls.Add(this.panelControl4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.labelSuccessor);
            this.panelControl5.Controls.Add(this.successorTextEdit);
            this.panelControl5.Name = "panelControl5";
            // 
            // labelSuccessor
            // 
            resources.ApplyResources(this.labelSuccessor, "labelSuccessor");
            this.labelSuccessor.Name = "labelSuccessor";
            // 
            // panelControl4
            // 
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.labelPredecessor);
            this.panelControl4.Controls.Add(this.predecessorTextEdit);
            this.panelControl4.Name = "panelControl4";
            // 
            // labelPredecessor
            // 
            resources.ApplyResources(this.labelPredecessor, "labelPredecessor");
            this.labelPredecessor.Name = "labelPredecessor";
            // 
            // colPredecessorName
            // 
            this.colPredecessorName.Name = "colPredecessorName";
            // 
            // colSuccessorNamesList
            // 
            this.colSuccessorNamesList.Name = "colSuccessorNamesList";
            // 
            // NamedWildcardBuilder
            // 
            this.AcceptButton = this.simpleButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "NamedWildcardBuilder";
            ((System.ComponentModel.ISupportInitialize)(this.predecessorTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.successorTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMatchedPrecedences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMatchedPrecedenceList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
