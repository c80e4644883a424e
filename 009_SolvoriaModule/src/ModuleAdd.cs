/*
 * Dialog around a ModuleInfo control. It passes in the login list, then the module, and closes
 * after re-raising a successful save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    public partial class ModuleAdd : Form
    {
        public event EventHandler saveSuccessEvent;
        public ModuleAdd()
        {
            InitializeComponent();
            moduleInfo1.saveSuccessEvent += moduleInfo1_saveSuccessEvent;
        }

        public void setModuleData(LHModule lhmodule, List<ModuleManager.LhLoginEx> loginExList)
        {
            moduleInfo1.setLoginExList(loginExList);
            moduleInfo1.setData(lhmodule, true);
        }

        void moduleInfo1_saveSuccessEvent(object sender, EventArgs e)
        {
            // Raised with no null check, so a subscriber must be attached before a save succeeds.
            saveSuccessEvent(sender, e);
            Close();
        }
    }
}
