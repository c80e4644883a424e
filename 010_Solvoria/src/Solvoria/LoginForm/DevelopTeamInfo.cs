/*
 * Shows a team's manager, member and pending-request counts as clickable links. setData must run
 * first, because every click handler reads the team it stores. Clicking a nonzero count opens a
 * modal dialog over that list and the team's group id. The create-project link opens a project
 * dialog bound to that group id. Saves reported by any of these dialogs, and clicks on btnFlash,
 * are re-raised as saveSuccessEvent so the host can reload.
 */
using System;
using System.Windows.Forms;
using Solvoria.Module;
using Solvoria.tools;

namespace Solvoria.LoginForm {
    public partial class DevelopTeamInfo : UserControl {

        /// <summary>
        /// Raised with this control as sender after a child dialog reports a save or btnFlash is
        /// clicked.
        /// </summary>
        public event EventHandler saveSuccessEvent;

        private LhDevelopTeam lhdevelopTeam;

        public DevelopTeamInfo() {
            InitializeComponent();
        }


        /// <summary>
        /// Counts are copied into the link texts once, so later changes to the team's lists stay
        /// hidden until setData is called again.
        /// </summary>
        public void setData(LhDevelopTeam _lhdevelopTeam,bool checkFlg) {
            lhdevelopTeam = _lhdevelopTeam;
            llManager.Text = lhdevelopTeam.managerList.Count.ToString();
            llTotal.Text = lhdevelopTeam.memberList.Count.ToString();
            llCheck.Text = lhdevelopTeam.requestList.Count.ToString();
            // When checkFlg is false, visibility is left as it was, so a link hidden by an earlier
            // call stays hidden.
            if (checkFlg) {
                llCreteProject.Visible = false;
            }
        }

        private void llTotal_LinkClicked(object sender,LinkLabelLinkClickedEventArgs e) {
            // The check reads the displayed text, so a count of zero from setData opens no dialog.
            if (llTotal.Text.Equals("0")) {
                return;
            }
            VallaDor.TeamPerson _TeamPerson = 
                    new VallaDor.TeamPerson(lhdevelopTeam.memberList,lhdevelopTeam.lhgroup.groupId);
            _TeamPerson.saveSuccessEvent += 
                    new EventHandler(
                        add_saveSuccessEvent);
            _TeamPerson.ShowDialog();

        }

        private void llCheck_LinkClicked(object sender,LinkLabelLinkClickedEventArgs e) {
            if (llCheck.Text.Equals("0")) {
                return;
            }
            VallaDor.RequestPerson _RequestPerson = 
                    new VallaDor.RequestPerson(lhdevelopTeam.requestList,lhdevelopTeam.lhgroup.groupId);
            _RequestPerson.saveSuccessEvent += 
                    new EventHandler(
                        add_saveSuccessEvent);
            _RequestPerson.ShowDialog();
        }

        private void llCreteProject_LinkClicked(object sender,LinkLabelLinkClickedEventArgs e) {
            ProjectAdd _ProjectAdd = new ProjectAdd();
            _ProjectAdd.setCreateUnitId(lhdevelopTeam.lhgroup.groupId);
            _ProjectAdd.saveSuccessEvent += 
                    new EventHandler(
                        add_saveSuccessEvent);
            ((Form)_ProjectAdd).ShowDialog();
        }

        /// <summary>
        /// Passes e through unchanged but replaces the sender with this control, so hosts see which
        /// team row changed.
        /// </summary>
        private void add_saveSuccessEvent(object sender,EventArgs e) {
            if (saveSuccessEvent != null) {
                saveSuccessEvent(this,e);
            }
        }
        private void btnFlash_Click(object sender,EventArgs e) {
            if (saveSuccessEvent != null) {
                saveSuccessEvent(this,e);
            }
        }

        private void llManager_LinkClicked(object sender,LinkLabelLinkClickedEventArgs e) {
            if (llManager.Text.Equals("0")) {
                return;
            }
            VallaDor.ManagerPerson manager = new VallaDor.ManagerPerson(this.lhdevelopTeam.managerList, this.lhdevelopTeam.lhgroup.groupId);
            manager.saveSuccessEvent += new EventHandler(this.add_saveSuccessEvent);
            manager.ShowDialog();
            
        }
    }
}
