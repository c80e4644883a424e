using System.Windows.Forms;

namespace Solvoria.Module
{ 
    partial class UserCountPowerAdd
    { 
                private System . ComponentModel . IContainer components = null ; 
                private Label label5 ; 
                private Label label1 ; 
                private ComboBox cbroleID ; 
                private Label label2 ; 
                private ComboBox cbproject1 ; 
                private TextBox iptCount ; 
                private Button btnClose ; 
                private Button btnSave ; 
                private Label label3 ; 
                private ComboBox cbgpsType ; 
                private Label label4 ; 
                private TextBox iptRemark ; 
                private Label label7 ; 
                private Label label9 ; 
                private TextBox iptAdcd ; 
                private Button btnAdcd ; 
                private CheckBox cbSubFlg ; 
                private TextBox iptcontractCount ; 
                private TextBox iptcontractName ; 
                private TextBox iptcontractNo ; 
                private Label label19 ; 
                private Label label18 ; 
                private Label label17 ; 
                private Label label16 ; 
                private Label label15 ; 
                private DateTimePicker dtpowerEndTime ; 
                private DateTimePicker dtpowerBeginTime ; 
                
                /// <summary> 
                /// 清理所有正在使用的资源。
                /// </summary> 
                /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param> 
                protected override void Dispose ( bool disposing ) 
                { 
                    if ( disposing && ( components != null ) )
                    { 
                        components . Dispose ( ) ; 
                    } 
                    base . Dispose ( disposing ) ; 
                } 
        
                #region Windows 窗体设计器生成的代码
        
                /// <summary> 
                /// 设计器支持所需的方法 - 不要
                /// 使用代码编辑器修改此方法的内容。
                /// </summary> 
                private void InitializeComponent ( ) 
                { 
                    this . label5 = new System . Windows . Forms . Label ( ) ; 
                    this . label1 = new System . Windows . Forms . Label ( ) ; 
                    this . cbroleID = new System . Windows . Forms . ComboBox ( ) ; 
                    this . label2 = new System . Windows . Forms . Label ( ) ; 
                    this . cbproject1 = new System . Windows . Forms . ComboBox ( ) ; 
                    this . iptCount = new System . Windows . Forms . TextBox ( ) ; 
                    this . btnClose = new System . Windows . Forms . Button ( ) ; 
                    this . btnSave = new System . Windows . Forms . Button ( ) ; 
                    this . label3 = new System . Windows . Forms . Label ( ) ; 
                    this . cbgpsType = new System . Windows . Forms . ComboBox ( ) ; 
                    this . label4 = new System . Windows . Forms . Label ( ) ; 
                    this . iptRemark = new System . Windows . Forms . TextBox ( ) ; 
                    this . label7 = new System . Windows . Forms . Label ( ) ; 
                    this . label9 = new System . Windows . Forms . Label ( ) ; 
                    this . iptAdcd = new System . Windows . Forms . TextBox ( ) ; 
                    this . btnAdcd = new System . Windows . Forms . Button ( ) ; 
                    this . dtpowerEndTime = new System . Windows . Forms . DateTimePicker ( ) ; 
                    this . dtpowerBeginTime = new System . Windows . Forms . DateTimePicker ( ) ; 
                    this . iptcontractCount = new System . Windows . Forms . TextBox ( ) ; 
                    this . iptcontractName = new System . Windows . Forms . TextBox ( ) ; 
                    this . iptcontractNo = new System . Windows . Forms . TextBox ( ) ; 
                    this . cbSubFlg = new System . Windows . Forms . CheckBox ( ) ; 
                    this . label19 = new System . Windows . Forms . Label ( ) ; 
                    this . label18 = new System . Windows . Forms . Label ( ) ; 
                    this . label17 = new System . Windows . Forms . Label ( ) ; 
                    this . label16 = new System . Windows . Forms . Label ( ) ; 
                    this . label15 = new System . Windows . Forms . Label ( ) ; 
                    this . SuspendLayout ( ) ; 
                    //  
                    // label5 
                    //  
                    this . label5 . AutoSize = true ; 
                    this . label5 . Location = new System . Drawing . Point ( 45 , 185 ) ; 
                    this . label5 . Name = "label5" ; 
                    this . label5 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label5 . TabIndex = 0 ; 
                    this . label5 . Text = "授权数量" ; 
                    //  
                    // label1 
                    //  
                    this . label1 . AutoSize = true ; 
                    this . label1 . Location = new System . Drawing . Point ( 45 , 145 ) ; 
                    this . label1 . Name = "label1" ; 
                    this . label1 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label1 . TabIndex = 0 ; 
                    this . label1 . Text = "选择角色" ; 
                    //  
                    // cbroleID 
                    //  
                    this . cbroleID . DropDownStyle = System . Windows . Forms . ComboBoxStyle . DropDownList ; 
                    this . cbroleID . FormattingEnabled = true ; 
                    this . cbroleID . Location = new System . Drawing . Point ( 124 , 141 ) ; 
                    this . cbroleID . Name = "cbroleID" ; 
                    this . cbroleID . Size = new System . Drawing . Size ( 304 , 22 ) ; 
                    this . cbroleID . TabIndex = 10 ; 
                    this . cbroleID . SelectedIndexChanged += new System . EventHandler ( this . cbroleID_SelectedIndexChanged ) ; 
                    //  
                    // label2 
                    //  
                    this . label2 . AutoSize = true ; 
                    this . label2 . Location = new System . Drawing . Point ( 45 , 30 ) ; 
                    this . label2 . Name = "label2" ; 
                    this . label2 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label2 . TabIndex = 0 ; 
                    this . label2 . Text = "选择项目" ; 
                    //  
                    // cbproject1 
                    //  
                    this . cbproject1 . DropDownStyle = System . Windows . Forms . ComboBoxStyle . DropDownList ; 
                    this . cbproject1 . FormattingEnabled = true ; 
                    this . cbproject1 . Location = new System . Drawing . Point ( 124 , 27 ) ; 
                    this . cbproject1 . Name = "cbproject1" ; 
                    this . cbproject1 . Size = new System . Drawing . Size ( 304 , 22 ) ; 
                    this . cbproject1 . TabIndex = 1 ; 
                    this . cbproject1 . SelectedIndexChanged += new System . EventHandler ( this . cbprojectID_SelectedIndexChanged ) ; 
                    //  
                    // iptCount 
                    //  
                    this . iptCount . Location = new System . Drawing . Point ( 124 , 181 ) ; 
                    this . iptCount . Name = "iptCount" ; 
                    this . iptCount . Size = new System . Drawing . Size ( 87 , 23 ) ; 
                    this . iptCount . TabIndex = 11 ; 
                    //  
                    // btnClose 
                    //  
                    this . btnClose . Location = new System . Drawing . Point ( 284 , 476 ) ; 
                    this . btnClose . Name = "btnClose" ; 
                    this . btnClose . Size = new System . Drawing . Size ( 87 , 27 ) ; 
                    this . btnClose . TabIndex = 15 ; 
                    this . btnClose . Text = "关闭" ; 
                    this . btnClose . UseVisualStyleBackColor = true ; 
                    this . btnClose . Click += new System . EventHandler ( this . closeBtn_Click ) ; 
                    //  
                    // btnSave 
                    //  
                    this . btnSave . Location = new System . Drawing . Point ( 135 , 476 ) ; 
                    this . btnSave . Name = "btnSave" ; 
                    this . btnSave . Size = new System . Drawing . Size ( 87 , 27 ) ; 
                    this . btnSave . TabIndex = 14 ; 
                    this . btnSave . Text = "保存" ; 
                    this . btnSave . UseVisualStyleBackColor = true ; 
                    this . btnSave . Click += new System . EventHandler ( this . saveBtn_Click ) ; 
                    //  
                    // label3 
                    //  
                    this . label3 . AutoSize = true ; 
                    this . label3 . Location = new System . Drawing . Point ( 45 , 110 ) ; 
                    this . label3 . Name = "label3" ; 
                    this . label3 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label3 . TabIndex = 0 ; 
                    this . label3 . Text = "终端类型" ; 
                    //  
                    // cbgpsType 
                    //  
                    this . cbgpsType . DropDownStyle = System . Windows . Forms . ComboBoxStyle . DropDownList ; 
                    this . cbgpsType . FormattingEnabled = true ; 
                    this . cbgpsType . Location = new System . Drawing . Point ( 124 , 106 ) ; 
                    this . cbgpsType . Name = "cbgpsType" ; 
                    this . cbgpsType . Size = new System . Drawing . Size ( 304 , 22 ) ; 
                    this . cbgpsType . TabIndex = 9 ; 
                    this . cbgpsType . SelectedIndexChanged += new System . EventHandler ( this . cbgpsType_SelectedIndexChanged ) ; 
                    //  
                    // label4 
                    //  
                    this . label4 . AutoSize = true ; 
                    this . label4 . Location = new System . Drawing . Point ( 73 , 423 ) ; 
                    this . label4 . Name = "label4" ; 
                    this . label4 . Size = new System . Drawing . Size ( 35 , 14 ) ; 
                    this . label4 . TabIndex = 0 ; 
                    this . label4 . Text = "备注" ; 
                    //  
                    // iptRemark 
                    //  
                    this . iptRemark . Location = new System . Drawing . Point ( 124 , 420 ) ; 
                    this . iptRemark . Multiline = true ; 
                    this . iptRemark . Name = "iptRemark" ; 
                    this . iptRemark . Size = new System . Drawing . Size ( 304 , 43 ) ; 
                    this . iptRemark . TabIndex = 13 ; 
                    //  
                    // label7 
                    //  
                    this . label7 . AutoSize = true ; 
                    this . label7 . Location = new System . Drawing . Point ( 217 , 185 ) ; 
                    this . label7 . Name = "label7" ; 
                    this . label7 . Size = new System . Drawing . Size ( 21 , 14 ) ; 
                    this . label7 . TabIndex = 18 ; 
                    this . label7 . Text = "个" ; 
                    //  
                    // label9 
                    //  
                    this . label9 . AutoSize = true ; 
                    this . label9 . Location = new System . Drawing . Point ( 45 , 68 ) ; 
                    this . label9 . Name = "label9" ; 
                    this . label9 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label9 . TabIndex = 0 ; 
                    this . label9 . Text = "选择区域" ; 
                    //  
                    // iptAdcd 
                    //  
                    this . iptAdcd . Location = new System . Drawing . Point ( 124 , 65 ) ; 
                    this . iptAdcd . Name = "iptAdcd" ; 
                    this . iptAdcd . ReadOnly = true ; 
                    this . iptAdcd . Size = new System . Drawing . Size ( 210 , 23 ) ; 
                    this . iptAdcd . TabIndex = 2 ; 
                    //  
                    // btnAdcd 
                    //  
                    this . btnAdcd . Location = new System . Drawing . Point ( 353 , 64 ) ; 
                    this . btnAdcd . Name = "btnAdcd" ; 
                    this . btnAdcd . Size = new System . Drawing . Size ( 75 , 23 ) ; 
                    this . btnAdcd . TabIndex = 3 ; 
                    this . btnAdcd . Text = "选择..." ; 
                    this . btnAdcd . UseVisualStyleBackColor = true ; 
                    this . btnAdcd . Click += new System . EventHandler ( this . btnAdcd_Click ) ; 
                    //  
                    // dtpowerEndTime 
                    //  
                    this . dtpowerEndTime . Location = new System . Drawing . Point ( 124 , 380 ) ; 
                    this . dtpowerEndTime . Name = "dtpowerEndTime" ; 
                    this . dtpowerEndTime . Size = new System . Drawing . Size ( 304 , 23 ) ; 
                    this . dtpowerEndTime . TabIndex = 8 ; 
                    //  
                    // dtpowerBeginTime 
                    //  
                    this . dtpowerBeginTime . Location = new System . Drawing . Point ( 124 , 342 ) ; 
                    this . dtpowerBeginTime . Name = "dtpowerBeginTime" ; 
                    this . dtpowerBeginTime . Size = new System . Drawing . Size ( 304 , 23 ) ; 
                    this . dtpowerBeginTime . TabIndex = 7 ; 
                    //  
                    // iptcontractCount 
                    //  
                    this . iptcontractCount . Location = new System . Drawing . Point ( 124 , 301 ) ; 
                    this . iptcontractCount . Name = "iptcontractCount" ; 
                    this . iptcontractCount . Size = new System . Drawing . Size ( 304 , 23 ) ; 
                    this . iptcontractCount . TabIndex = 6 ; 
                    //  
                    // iptcontractName 
                    //  
                    this . iptcontractName . Location = new System . Drawing . Point ( 124 , 260 ) ; 
                    this . iptcontractName . Name = "iptcontractName" ; 
                    this . iptcontractName . Size = new System . Drawing . Size ( 304 , 23 ) ; 
                    this . iptcontractName . TabIndex = 5 ; 
                    //  
                    // iptcontractNo 
                    //  
                    this . iptcontractNo . Location = new System . Drawing . Point ( 124 , 220 ) ; 
                    this . iptcontractNo . Name = "iptcontractNo" ; 
                    this . iptcontractNo . Size = new System . Drawing . Size ( 304 , 23 ) ; 
                    this . iptcontractNo . TabIndex = 4 ; 
                    //  
                    // cbSubFlg 
                    //  
                    this . cbSubFlg . AutoSize = true ; 
                    this . cbSubFlg . Location = new System . Drawing . Point ( 318 , 183 ) ; 
                    this . cbSubFlg . Name = "cbSubFlg" ; 
                    this . cbSubFlg . Size = new System . Drawing . Size ( 110 , 18 ) ; 
                    this . cbSubFlg . TabIndex = 12 ; 
                    this . cbSubFlg . Text = "包含下级区域" ; 
                    this . cbSubFlg . UseVisualStyleBackColor = true ; 
                    //  
                    // label19 
                    //  
                    this . label19 . AutoSize = true ; 
                    this . label19 . Location = new System . Drawing . Point ( 17 , 385 ) ; 
                    this . label19 . Name = "label19" ; 
                    this . label19 . Size = new System . Drawing . Size ( 91 , 14 ) ; 
                    this . label19 . TabIndex = 0 ; 
                    this . label19 . Text = "授权结束时间" ; 
                    //  
                    // label18 
                    //  
                    this . label18 . AutoSize = true ; 
                    this . label18 . Location = new System . Drawing . Point ( 17 , 346 ) ; 
                    this . label18 . Name = "label18" ; 
                    this . label18 . Size = new System . Drawing . Size ( 91 , 14 ) ; 
                    this . label18 . TabIndex = 0 ; 
                    this . label18 . Text = "授权开始时间" ; 
                    //  
                    // label17 
                    //  
                    this . label17 . AutoSize = true ; 
                    this . label17 . Location = new System . Drawing . Point ( 45 , 305 ) ; 
                    this . label17 . Name = "label17" ; 
                    this . label17 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label17 . TabIndex = 0 ; 
                    this . label17 . Text = "合同数量" ; 
                    //  
                    // label16 
                    //  
                    this . label16 . AutoSize = true ; 
                    this . label16 . Location = new System . Drawing . Point ( 45 , 264 ) ; 
                    this . label16 . Name = "label16" ; 
                    this . label16 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label16 . TabIndex = 0 ; 
                    this . label16 . Text = "合同名称" ; 
                    //  
                    // label15 
                    //  
                    this . label15 . AutoSize = true ; 
                    this . label15 . Location = new System . Drawing . Point ( 45 , 224 ) ; 
                    this . label15 . Name = "label15" ; 
                    this . label15 . Size = new System . Drawing . Size ( 63 , 14 ) ; 
                    this . label15 . TabIndex = 0 ; 
                    this . label15 . Text = "合同编号" ; 
                    //  
                    // UserCountPowerAdd 
                    //  
                    this . AutoScaleDimensions = new System . Drawing . SizeF ( 7F , 14F ) ; 
                    this . AutoScaleMode = System . Windows . Forms . AutoScaleMode . Font ; 
                    this . ClientSize = new System . Drawing . Size ( 506 , 529 ) ; 
                    this . Controls . Add ( this . dtpowerEndTime ) ; 
                    this . Controls . Add ( this . dtpowerBeginTime ) ; 
                    this . Controls . Add ( this . label2 ) ; 
                    this . Controls . Add ( this . iptcontractCount ) ; 
                    this . Controls . Add ( this . iptAdcd ) ; 
                    this . Controls . Add ( this . iptcontractName ) ; 
                    this . Controls . Add ( this . iptCount ) ; 
                    this . Controls . Add ( this . iptcontractNo ) ; 
                    this . Controls . Add ( this . iptRemark ) ; 
                    this . Controls . Add ( this . cbSubFlg ) ; 
                    this . Controls . Add ( this . cbproject1 ) ; 
                    this . Controls . Add ( this . btnSave ) ; 
                    this . Controls . Add ( this . label19 ) ; 
                    this . Controls . Add ( this . cbgpsType ) ; 
                    this . Controls . Add ( this . btnAdcd ) ; 
                    this . Controls . Add ( this . btnClose ) ; 
                    this . Controls . Add ( this . label18 ) ; 
                    this . Controls . Add ( this . cbroleID ) ; 
                    this . Controls . Add ( this . label5 ) ; 
                    this . Controls . Add ( this . label9 ) ; 
                    this . Controls . Add ( this . label17 ) ; 
                    this . Controls . Add ( this . label7 ) ; 
                    this . Controls . Add ( this . label1 ) ; 
                    this . Controls . Add ( this . label3 ) ; 
                    this . Controls . Add ( this . label16 ) ; 
                    this . Controls . Add ( this . label15 ) ; 
                    this . Controls . Add ( this . label4 ) ; 
                    this . Font = new System . Drawing . Font ( "宋体" , 10.5F , System . Drawing . FontStyle . Regular , System . Drawing . GraphicsUnit . Point , ( ( byte ) ( 134 ) ) ) ; 
                    this . MaximizeBox = false ; 
                    this . MinimizeBox = false ; 
                    this . Name = "UserCountPowerAdd" ; 
                    this . ShowIcon = false ; 
                    this . StartPosition = System . Windows . Forms . FormStartPosition . CenterScreen ; 
                    this . Text = "角色数量授权" ; 
                    this . ResumeLayout ( false ) ; 
                    this . PerformLayout ( ) ; 
        
                } 
        
                #endregion 
    }
}
