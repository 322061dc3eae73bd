namespace Comp
{
    using System.Windows.Forms;

    /// <summary>
    /// Turns configured function keys into clicks on the form's standard toolbar buttons, or into
    /// closing the form. The state is static: the most recent ControlForm call decides which
    /// config is used, and the form where the key was pressed is the one acted on.
    /// </summary>
    public static class ClassKeyPressed
    {
        private static ClassConfig config;
        private static Form _Form;
        private static Keys key;

        public static void ControlForm(ClassConfig objConfig, Form frm)
        {
            config = objConfig;
            _Form = frm;
            // KeyPreview makes the form get key events before the focused control does, so hotkeys
            // work from any field.
            frm.KeyPreview = true;
            // Each call adds another handler; calling it twice for one form would fire each action
            // twice.
            frm.KeyDown += new KeyEventHandler(frm_KeyDown);
        }

        private static void frm_KeyDown(object sender, KeyEventArgs e)
        {
            key = e.KeyData;

            // The search and the close action both work on the form that raised the event.
            _Form = (Form)sender;
            FindControls(_Form.Controls);
        }

        /// <summary>
        /// Scans the controls recursively for buttons named toolView, toolAdd, toolFind and
        /// toolSelect. The button variables are local to each call, so the key check runs at every
        /// nesting level, and only buttons found at that level or inside a ToolStrip can be clicked
        /// there. Disabled buttons are never clicked.
        /// </summary>
        private static void FindControls(Control.ControlCollection Controls)
        {
            ToolStripButton btnView = null;
            ToolStripButton btnAdd = null;
            ToolStripButton btnFind = null;
            ToolStripButton btnSelect = null;

            foreach (Control c in Controls)
            {

                if (c is ToolStrip)
                {
                    ToolStrip buttonStrip = c as ToolStrip;
                    if (buttonStrip != null)
                    {
                        for (int i = 0; i < buttonStrip.Items.Count; i++)
                        {
                            ToolStripButton tsb = buttonStrip.Items[i] as ToolStripButton;
                            if (tsb != null)
                            {
                                if (buttonStrip.Items[i].Name == "toolView")
                                {
                                    btnView = tsb;
                                }
                                if (buttonStrip.Items[i].Name == "toolAdd")
                                {
                                    btnAdd = tsb;
                                }
                                if (buttonStrip.Items[i].Name == "toolFind")
                                {
                                    btnFind = tsb;
                                }
                                if (buttonStrip.Items[i].Name == "toolSelect")
                                {
                                    btnSelect = tsb;
                                }
                            }
                        }
                    }
                }

                if (c.HasChildren)
                {
                    // The recursive call also runs the button checks for its own level; the close
                    // action runs only at the form's own level.
                    FindControls(c.Controls);
                }
            }
            if (ClassFuncKeys.CheckKey(config.FKeys, key) == enumFunction.eFuncMenuView &&
                btnView != null && btnView.Enabled)
            {
                btnView.PerformClick();
            }
            if (ClassFuncKeys.CheckKey(config.FKeys, key) == enumFunction.eFuncMenuAdd &&
                btnAdd != null && btnAdd.Enabled)
            {
                btnAdd.PerformClick();
            }
            if (ClassFuncKeys.CheckKey(config.FKeys, key) == enumFunction.eFuncMenuFind &&
                btnFind != null && btnFind.Enabled)
            {
                btnFind.PerformClick();
            }
            if (ClassFuncKeys.CheckKey(config.FKeys, key) == enumFunction.eFuncMenuSelect &&
                btnSelect != null && btnSelect.Enabled)
            {
                btnSelect.PerformClick();
            }
            if (ClassFuncKeys.CheckKey(config.FKeys, key) == enumFunction.eFuncMenuClose &&
                Controls.Owner == _Form)
            {
                _Form.Close();
            }
        }
    }
}
