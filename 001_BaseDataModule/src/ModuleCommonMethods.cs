/*
 * Builds a folder tree in a WinForms TreeView from rows of the "layerfolder" table, loading it two
 * levels at a time. findRootAndFirstForlder adds every row of the starting level, and for each one
 * its direct children. addGrandchildNode is later called on a node to fill in the level below that
 * node's children. Each node keeps a FolderDTO in Tag and the folder id in Name, and the child
 * query matches that Name against parentid.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace BaseDataModule
{
    public class ModuleCommonMethods
    {
        /// <summary>
        /// 逐级添加文件树
        /// </summary>
        public static void findRootAndFirstForlder(TreeView treeview,int imageIndex=-1,int level=0)
        {
            // Only rows with flag 0 at the requested level are read, ordered by orderid; a null or
            // empty result adds nothing.
            string sql = "select * from \"layerfolder\" where flag=0 and \"level\"=" + level + " order by \"orderid\"";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    TreeNode node = new TreeNode();
                    FolderDTO folderdto = combineFolderDTO(dr);
                    node.Tag = folderdto;
                    node.Text = folderdto.foldername;
                    node.Name = folderdto.folderid;
                    if (imageIndex > -1)
                        node.ImageIndex = imageIndex;
                    treeview.Nodes.Add(node);
                    // Children are loaded only one level down, so a fresh tree holds two levels
                    // and deeper ones wait for addGrandchildNode.
                    findChildeForlder(node, level + 1,imageIndex);
                }
            }
        }
        /// <summary>
        /// 逐级添加文件树
        /// </summary>
        public static void findChildeForlder(TreeNode parentNode, int level,int imageIndex=-1)
        {
            // The parent's Name holds its folderid, and single quotes in it are doubled so it fits
            // inside the SQL string literal.
            string sql = "select * from \"layerfolder\" where flag=0 and \"level\"=" + level + " and parentid='" + parentNode.Name.Replace("'", "''") + "' order by \"orderid\"";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    TreeNode node = new TreeNode();
                    FolderDTO folderdto = combineFolderDTO(dr);
                    node.Tag = folderdto;
                    node.Text = folderdto.foldername;
                    node.Name = folderdto.folderid;
                    if (imageIndex > -1)
                        node.ImageIndex = imageIndex;
                    parentNode.Nodes.Add(node);
                }
            }
        }
        /// <summary>
        /// Every column is turned into a string, level included, so callers must parse level back
        /// into a number.
        /// </summary>
        private static FolderDTO combineFolderDTO(DataRow row)
        {
            FolderDTO folderdto = new FolderDTO();
            folderdto.folderid = CommonUtils.objectToString(row["folderid"]);
            folderdto.foldername = CommonUtils.objectToString(row["foldername"]);
            folderdto.level = CommonUtils.objectToString(row["level"]);
            folderdto.orderid = CommonUtils.objectToString(row["orderid"]);
            folderdto.parentid =CommonUtils.objectToString(row["parentid"]);
            return folderdto;
        }

        /// <summary>
        /// 添加隔代结点
        /// </summary>
        public static void addGrandchildNode(TreeNode node,int imageIndex=-1)
        {
            FolderDTO dto = (FolderDTO)node.Tag;
            // Example: a level-0 node has children at level 1, so the grandchildren to load sit at
            // level 2; an unparsable level counts as 0.
            int level =CommonUtils.objectToInt(dto.level, 0);
            level += 2;
            foreach (TreeNode subNode in node.Nodes)
            {
                // Clearing first keeps repeated calls on the same node from adding the same
                // grandchildren twice.
                subNode.Nodes.Clear();
                findChildeForlder(subNode,level,imageIndex);
            }
        }
    }
}
