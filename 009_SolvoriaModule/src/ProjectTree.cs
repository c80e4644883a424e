/*
 * Modal form that shows a project's division tree, filtered by a starting ADCD and a terminal
 * type. The constructor fills the terminal list and stores the project. Load and the search button
 * both run getData, which validates the code, turns the chosen terminal into an eight-character
 * mask and passes both to StaticUtil.setLhAdcdTreeData to fill treeView1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Solvoria.Module
{
    /// <summary>
    /// 项目树结构
    /// </summary>
    public partial class ProjectTree : Form
    {
        public ProjectTree(MisaFen.LHProject _lhproject)
        {
            InitializeComponent();
            // Runs before the Load event, so the combo already has a selection when getData first
            // reads it.
            setTerimalList();
            this.projectID = _lhproject.projectId;
            labPorjectName.Text = _lhproject.projectName;
        }
        /// <summary>
        /// 终端列表
        /// </summary>
        private void setTerimalList()
        {
            List<string> arrayList = new List<string>();
            foreach (string str in MisaFen.StaticUtil.terminalList)
            {
                arrayList.Add(str);
            }
            // 全部 is appended last, so its index equals the number of terminals; getData detects it
            // by its text rather than by its index.
            arrayList.Add("全部");
            cbgpsType.DataSource = arrayList;
        }

        private void searchBtn_Click(object sender, EventArgs e)
        {
            getData();
        }

        private void ProjectTree_Load(object sender, EventArgs e)
        {
            getData();
        }
        private void getData()
        {
            // A blank code becomes 0 so the numeric check below passes.
            if (iptAdcd.Text.Trim().Length == 0)
            {
                iptAdcd.Text = "0";
            }

            try
            {
                double tmp = Convert.ToDouble(iptAdcd.Text.Trim());      //为了防止输入字母
            }
            catch
            {
                MessageBox.Show("ADCD编码格式不正确，请检查");
                return;
            }

            String tmpAdcd = MisaFen.StaticUtil.get15Adcd(iptAdcd.Text.Trim());

            // With terminals A, B and C, picking C gives gpstype 2 and the mask 00100000; picking
            // 全部 gives 100 and the mask 11111111.
            if (cbgpsType.SelectedIndex < 0)
            {
                gpstype = -1;
            }
            else if (cbgpsType.Text.Equals("全部"))
            {
                gpstype = 100;
            }
            else
            {
                gpstype = cbgpsType.SelectedIndex;
            }
            StringBuilder stringBuilder = null;
            // Index i puts a single 1 at position i. A value of -1 gives all zeros, and any value
            // above 7 falls through to all ones.
            if (this.gpstype == -1)
            {
                stringBuilder = new StringBuilder("00000000");
            }
            else if (this.gpstype == 0)
            {
                stringBuilder = new StringBuilder("10000000");
            }
            else if (this.gpstype == 1)
            {
                stringBuilder = new StringBuilder("01000000");
            }
            else if (this.gpstype == 2)
            {
                stringBuilder = new StringBuilder("00100000");
            }
            else if (gpstype == 3)
            {
                stringBuilder = new StringBuilder("00010000");
            }
            else if (gpstype == 4)
            {
                stringBuilder = new StringBuilder("00001000");
            }
            else if (gpstype == 5)
            {
                stringBuilder = new StringBuilder("00000100");
            }
            else if (gpstype == 6)
            {
                stringBuilder = new StringBuilder("00000010");
            }
            else if (gpstype == 7)
            {
                stringBuilder = new StringBuilder("00000001");
            }
            else
            {
                stringBuilder = new StringBuilder("11111111");
            }
            TreeNode treenode = MisaFen.StaticUtil.setLhAdcdTreeData(this.treeView1, "1111111", "111111", stringBuilder.ToString(), this.projectID, tmpAdcd, 7, false, "", true);
            // A null result is reported to the user as an invalid starting ADCD.
            if (treenode == null)
            {
                MessageBox.Show("初始ADCD无效，请重新输入！");
            }
        }

        /// <summary>
        /// Taken from the project passed to the constructor and sent with every tree query.
        /// </summary>
        private string projectID;

        /// <summary>
        /// Starts at -1 and is recomputed from the combo on every query.
        /// </summary>
        private int gpstype = -1;

    }
}
