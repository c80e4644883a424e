/*
 * Builds one labelled editor row for a single property of any object, driven by an LHChinese
 * configuration entry, and writes the edited value back to that property by reflection. The
 * constructor stores the object, the configuration and the add/edit flag. createScreen then reads
 * the property named by lhchinese.id.fieldsName, picks an input control from editFlg and
 * fieldsType, and adds it to mainPanel with its caption, suffix, required-star and prompt labels.
 * this.Tag is the shared state: it holds either the input control that getData reads later, or,
 * for read-only, checkbox, radio and region fields, the current value string that the click
 * handlers keep up to date. getData is meant to run after construction; it validates the value and
 * stores it on the object as a string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using System.Windows.Forms;
using Solvoria.Module.Adcd;
using MisaFen;

namespace Solvoria.Module.ChineseSet
{
    public partial class FieldEdit : UserControl
    {
        /// <summary>
        /// 动态汉字化的内容对象
        /// </summary>
        private Object lhobject=null;
        /// <summary>
        /// 汉化配置内容对象
        /// </summary>
        private LHChinese lhchinese = null;
        /// <summary>
        /// 文本框
        /// </summary>
        private TextBox textBox = null;
        /// <summary>
        /// 是否编辑标识
        /// </summary>
        private Boolean modifyFlg = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_lhobject"></param>
        /// <param name="_lhchinese"></param>
        /// <param name="_modifyFlg"></param>
        public FieldEdit(Object _lhobject, LHChinese _lhchinese,Boolean _modifyFlg)
        {
            // InitializeComponent must run first because it creates mainPanel, and createScreen
            // adds every child control to it.
            InitializeComponent();
            //赋值 
            lhobject = _lhobject;
            //汉化内容
            lhchinese = _lhchinese;
            //编辑状态
            modifyFlg = _modifyFlg;

            //如果对象为空
            if(lhobject==null)
            {
                // With a null object the constructor returns before createScreen, so mainPanel
                // stays empty and this.Tag stays null.
                MessageBox.Show("动态汉化的对象不能为空，请检查！");
                return;
            }

            //创建显示界面
            createScreen();
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public Boolean getData()
        {
            //新处理
            String fieldName = lhchinese.id.fieldsName;
            //对象中值的属性值
            String chineseValue = "";  
            //文本框内容
            if(this.Tag is TextBox)
            {                
                // For text fields the value is the box text. Password fields get further handling
                // below.
                chineseValue=((TextBox)this.Tag).Text;

                // isPasswords "1" marks a password field. The text is then either the edit-mode
                // placeholder or a newly typed password.
                if(lhchinese.isPasswords!=null&&lhchinese.isPasswords.Equals("1"))
                {                 
                    // "pwdkeep" is the placeholder createScreen puts in the disabled box in edit
                    // mode. While it is still there, the original value kept in the TextBox's own
                    // Tag is written back unchanged, rather than being passed through
                    // StaticUtil.MD5Encrypt a second time.
                    if(chineseValue.Equals("pwdkeep"))
                    {
                        //赋值到对象中的值对象中
                        Object tags=((TextBox)this.Tag).Tag;
                        // A null original value is written back as the empty string.
                        if(tags!=null)
                        {
                            chineseValue=tags.ToString();
                        }
                        else
                        {
                            chineseValue="";
                        }         
                    }
                    else if(!String.IsNullOrWhiteSpace(chineseValue))
                    {
                        //MD5加密
                        chineseValue = StaticUtil.MD5Encrypt(chineseValue);
                    }
                }
            }          
            else if (this.Tag is DateTimePicker)
            {
                //日历控件
                chineseValue = ((DateTimePicker)this.Tag).Value.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            else if (this.Tag is Panel)
            {
                //图片
                chineseValue = ((Panel)this.Tag).Tag.ToString();
            }
            else if(this.Tag is ComboBox)
            {
                //下拉框
                chineseValue = ((ComboBox)this.Tag).SelectedValue.ToString();
            }
            else if(this.Tag is String)
            {
                //多选框等其它值
                chineseValue = this.Tag.ToString();
            }


            //验证非空
            if(lhchinese.mustValues!=null&&lhchinese.mustValues.Equals("1"))
            {
                //如果不是密码类型
                if (lhchinese.isPasswords == null||!lhchinese.isPasswords.Equals("1"))
                {
                  // The required check does not apply to password fields, so an empty password
                  // passes. A blank new password is also stored as typed, without going through
                  // MD5Encrypt.
                  if(String.IsNullOrWhiteSpace(chineseValue))
                  {
                      // Uses the configured chineseName even when it is blank. createScreen's
                      // fallback to the field name only affects the caption label.
                      MessageBox.Show(lhchinese.chineseName + "不允许为空，请输入！");
                      // Returning false leaves the object's property unchanged, so the caller can
                      // keep the form open for correction.
                      return false;
                  }   
                }    
            }

            //赋值到对象中
            lhobject.GetType().GetProperty(fieldName).SetValue(lhobject,chineseValue,null);

            // Reached only after SetValue succeeds, which requires the object to have a public
            // writable property named fieldsName that accepts a string.
            return true;
        }

        /// <summary>
        /// 创建显示界面
        /// </summary>
        private void createScreen()
        {
            // Any exception while building is shown in a message box and building stops. The
            // controls added before the failure stay in mainPanel.
            try
            {
                //中文名称
                String chineseName = lhchinese.chineseName;
                //域名信息
                String fieldName = lhchinese.id.fieldsName;
                // A blank caption falls back to the raw property name.
                if(String.IsNullOrWhiteSpace(chineseName))
                {
                    chineseName = fieldName;
                }    

                //中文名称显示Lable
                System.Windows.Forms.Label labCaption = new System.Windows.Forms.Label();
                labCaption.Text = chineseName;
                // The 3-pixel top padding shifts the caption text down, level with the input
                // beside it.
                labCaption.Padding = new Padding(0,3,0,0);
                labCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                // FlowLayoutPanel lays controls out in the order they are added, so adding the
                // caption first puts it to the left of the input.
                mainPanel.Controls.Add(labCaption);



                //对象中对应字段的值
                String objFieldValue = "";
                //获取值
                Object value = lhobject.GetType().GetProperty(fieldName).GetValue(lhobject,null);
                // A null property value becomes "", so every branch below works with a non-null
                // string.
                if(value!=null)
                {
                    objFieldValue = value.ToString();
                }
                //启用密码修改
                Boolean showModify = false;                

                //编辑状态
                if(lhchinese.editFlg.Equals("0"))
                {
                    //单行文本
                    System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
                    // editFlg "0" means read-only. A disabled box shows the value, and this.Tag
                    // holds the value string itself, so getData's String branch writes it back
                    // unchanged.
                    textBox.Size = new System.Drawing.Size(140, 22);
                    textBox.Text = objFieldValue;
                    textBox.Enabled = false;

                    mainPanel.Controls.Add(textBox);

                    //当前的TAG对象
                    this.Tag = objFieldValue;
               }
               else
               {
                    //文本类型
                    if(lhchinese.fieldsType.Equals("0"))
                    {
                        //单行文本
                        textBox = new System.Windows.Forms.TextBox();
                        // fieldsType "0" is single-line text. This box is kept in the textBox
                        // field and in this.Tag, where getData reads it.
                        textBox.Size = new System.Drawing.Size(140, 22);

                        // Exceptions while setting up the text are swallowed, so the box is still
                        // added even if that setup fails.
                        try
                        {
                            //如果是密码类型
                            if(lhchinese.isPasswords!=null&&lhchinese.isPasswords.Equals("1"))
                            {
                                //修改状态
                                if(modifyFlg)
                                {
                                    // Edit mode for a password: the disabled, masked box shows the
                                    // placeholder, and a separate "修改密码" link is enabled further
                                    // down.
                                    textBox.Text = "pwdkeep";
                                    textBox.PasswordChar = '*';
                                    textBox.Enabled = false;

                                    //允许修改
                                    showModify = true;
                                }
                                else    //添加状态
                                {
                                    // Add mode: an empty, editable, masked box. Whatever is typed
                                    // here is what getData encrypts.
                                    textBox.Text = ""; 
                                    textBox.PasswordChar = '*';  
                                }  
                                //记录原始值
                                textBox.Tag = objFieldValue;

                            }
                            else 
                            {
                                // Non-password text shows the current property value for editing.
                                textBox.Text = objFieldValue;  
                            }

                        }
                        catch
                        {
                        }

                        //当前的TAG对象
                        this.Tag = textBox;

                        //加入到界面中
                        mainPanel.Controls.Add(textBox);
                    }
                    else if(lhchinese.fieldsType.Equals("1"))
                    {
                        //日历类型
                        DateTimePicker dateTimePicker = new DateTimePicker();
                        // fieldsType "1" is a date picker. getData writes its value back in
                        // "yyyy-MM-dd HH:mm:ss.fff" form, whatever format the stored text had.
                        dateTimePicker.Size = new System.Drawing.Size(140, 22);
                        if(!String.IsNullOrWhiteSpace(objFieldValue))
                        {
                            try
                            {
                                // Text that DateTime.Parse rejects is ignored, so the picker keeps
                                // its default value, and that value is what getData would store.
                                dateTimePicker.Value = DateTime.Parse(objFieldValue);
                            }
                            catch
                            {
                            }                            
                        }

                        //当前的TAG对象
                        this.Tag = dateTimePicker;

                        //加入到界面中
                        mainPanel.Controls.Add(dateTimePicker);
                    }
                    else if(lhchinese.fieldsType.Equals("2"))
                    {                        
                        //图片预览
                        Panel panel = new Panel();
                        // fieldsType "2" is a preview panel plus a browse button that opens
                        // SourceSelect. The panel's Tag holds the source ID that getData writes
                        // back.
                        panel.Size = new System.Drawing.Size(60, 24);
                        panel.BackgroundImageLayout = ImageLayout.Zoom;
                        //设置图片
                        if (!String.IsNullOrWhiteSpace(objFieldValue))
                        {
                            // The preview image comes from StaticUtil.getImageFromSourceID using
                            // the stored ID.
                            panel.BackgroundImage = StaticUtil.getImageFromSourceID(objFieldValue);
                        } 
                        panel.Tag = objFieldValue; 

                        //加入到界面中
                        mainPanel.Controls.Add(panel);

                        //按钮参照控件
                        System.Windows.Forms.Button button = new System.Windows.Forms.Button();
                        button.Text = "浏览...";
                        //点击事件
                        button.Click += new EventHandler(button_Click);

                        //加入到界面中
                        mainPanel.Controls.Add(button);

                        //当前的TAG对象
                        this.Tag = panel;
                    }
                    else if (lhchinese.fieldsType.Equals("3"))
                    {
                        //图片预览
                        Panel panel = new Panel();
                        // fieldsType "3" uses the same layout, but the stored value is image data
                        // as a Base64 string, and its browse button opens a JPG file dialog
                        // instead.
                        panel.Size = new System.Drawing.Size(60, 24);
                        panel.BorderStyle = BorderStyle.FixedSingle;
                        panel.BackgroundImageLayout = ImageLayout.Zoom;
                        //设置图片
                        if (!String.IsNullOrWhiteSpace(objFieldValue))
                        {
                            // The stored Base64 text is turned back into the preview image by
                            // StaticUtil.Base64StringToImage.
                            panel.BackgroundImage = StaticUtil.Base64StringToImage(objFieldValue);
                        }

                        // panel.Tag keeps the Base64 string; buttonJpg_Click replaces it when a
                        // new file is accepted.
                        panel.Tag = objFieldValue;

                        //加入到界面中
                        mainPanel.Controls.Add(panel);

                        //按钮参照控件
                        System.Windows.Forms.Button button = new System.Windows.Forms.Button();
                        button.Text = "浏览...";
                        //点击事件
                        button.Click += new EventHandler(buttonJpg_Click);

                        //加入到界面中
                        mainPanel.Controls.Add(button);

                        //当前的TAG对象
                        this.Tag = panel;
                    }
                    else if(lhchinese.fieldsType.Equals("4"))
                    {
                        //下拉框
                        ComboBox comboBox = new ComboBox();
                        // fieldsType "4" is a drop-down. DropDownList style allows only the listed
                        // entries, never free text.
                        comboBox.Size = new System.Drawing.Size(140, 22);
                        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

                        // The combo box is added and set as this.Tag before any binding. With
                        // blank mjData it therefore stays in place with no items.
                        mainPanel.Controls.Add(comboBox);

                        //设置对象
                        this.Tag = comboBox;

                        //如果配置信息不为空
                        if(!String.IsNullOrWhiteSpace(lhchinese.mjData))
                        {
                            // mjData supplies the entries in the format parsed by
                            // getLhKeyValueList. Each entry's key is displayed and its value is
                            // returned through SelectedValue.
                            List<LHKeyValue> keyValues = getLhKeyValueList(lhchinese.mjData);
                            //绑定值
                            comboBox.DataSource = keyValues;
                            //显示值
                            comboBox.DisplayMember = "key";
                            //返回值
                            comboBox.ValueMember = "value";    

                            //如果数据对象存在值
                            if(!String.IsNullOrWhiteSpace(objFieldValue))
                            {
                                // Selects the first entry whose value equals the stored value,
                                // otherwise the first entry. Example: mjData "|A 1|B 2|" with
                                // stored "2" gives SelectedIndex 1, while stored "9" gives 0.
                                Boolean flgIsVaule=false;
                                for(int i=0;i<keyValues.Count;i++)
                                {
                                    LHKeyValue lhkv=keyValues[i];
                                    //如果值有效且有相等的KV
                                    if(!String.IsNullOrWhiteSpace(lhkv.value)&&objFieldValue.Equals(lhkv.value))
                                    {
                                        // The break keeps the first match when several entries
                                        // share a value.
                                        comboBox.SelectedIndex = i;
                                        flgIsVaule = true;
                                        break;
                                    }
                                }
                                //如果未匹配到锁引，默认选中第一个
                                if(!flgIsVaule)
                                {
                                    comboBox.SelectedIndex = 0;
                                }
                            }
                            else //如果数据对象不存在值
                            {
                                //默认选中第一个
                                comboBox.SelectedIndex = 0;
                            }
                        }
                    }
                    else if (lhchinese.fieldsType.Equals("5"))
                    {
                        //当前的TAG对象
                        this.Tag = objFieldValue;
                        //如果配置信息不为空
                        if (!String.IsNullOrWhiteSpace(lhchinese.mjData))
                        {
                            // fieldsType "5" adds one CheckBox per entry. this.Tag starts as the
                            // stored string of pipe-wrapped values such as "|1||3|", and cb_Click
                            // keeps it updated.
                            List<LHKeyValue> keyValues = getLhKeyValueList(lhchinese.mjData);
                            foreach(LHKeyValue lhkv in keyValues)
                            {
                                 //复选框
                                CheckBox cb = new CheckBox();
                                cb.Text = lhkv.key;
                                // The entry's value rides on the checkbox Tag so cb_Click knows
                                // what to add or remove.
                                cb.Tag = lhkv.value;
                                cb.Click+=new EventHandler(cb_Click);
                                //如果数据对象存在值
                                if(!String.IsNullOrWhiteSpace(objFieldValue)&&objFieldValue.IndexOf("|"+lhkv.value+"|")>-1)
                                {
                                    // A box is pre-checked when "|value|" occurs in the stored
                                    // string. The surrounding pipes keep value "1" from matching
                                    // inside "|12|".
                                    cb.Checked = true;
                                }
                                mainPanel.Controls.Add(cb);
                            }
                        }
                    }
                    else if (lhchinese.fieldsType.Equals("6"))
                    {
                        //当前的TAG对象
                        this.Tag = objFieldValue;
                        //如果配置信息不为空
                        if (!String.IsNullOrWhiteSpace(lhchinese.mjData))
                        {
                            // fieldsType "6" adds radio buttons. Buttons sharing mainPanel act as
                            // one exclusive group, and this.Tag holds the chosen value, which
                            // rb_Click updates.
                            List<LHKeyValue> keyValues = getLhKeyValueList(lhchinese.mjData);
                            foreach (LHKeyValue lhkv in keyValues)
                            {
                                //单选框
                                RadioButton rb = new RadioButton();
                                rb.Size = new System.Drawing.Size(70, 25);
                                rb.Text = lhkv.key;
                                rb.Tag = lhkv.value;
                                rb.Click += new EventHandler(rb_Click);
                                //如果数据对象存在值
                                if (!String.IsNullOrWhiteSpace(objFieldValue) && objFieldValue.Equals(lhkv.value) )
                                {
                                    // Unlike the checkboxes, a radio button is pre-checked only on
                                    // an exact match with the whole stored value.
                                    rb.Checked = true;
                                }
                                mainPanel.Controls.Add(rb);
                            }
                        }
                    }
                    else if (lhchinese.fieldsType.Equals("7"))
                    {
                        //单行文本
                        textBox = new System.Windows.Forms.TextBox();
                        // fieldsType "7" holds an administrative-division code. The box is
                        // disabled and kept in the textBox field so selectAdcd_confirmEvent can
                        // show a new choice.
                        textBox.Size = new System.Drawing.Size(140, 22);
                        textBox.Enabled=false;
                        if (!String.IsNullOrWhiteSpace(objFieldValue) )
                        {
                            textBox.Text = objFieldValue;
                        }
                        mainPanel.Controls.Add(textBox);

                        //链接Lable
                        System.Windows.Forms.LinkLabel linklab = new System.Windows.Forms.LinkLabel();
                        linklab.Text = "修改";
                        linklab.Padding=new Padding(0,7,0,0);
                        // The link's Tag keeps the value from load time. Later selections update
                        // this.Tag, not this Tag, so the selector always starts from the original
                        // code.
                        linklab.Tag = objFieldValue;
                        linklab.Click += new EventHandler(linklab_Click);

                        mainPanel.Controls.Add(linklab);

                        //当前的TAG对象
                        this.Tag = objFieldValue;
                    }
                }

                //加载附加Lable
                if (!String.IsNullOrWhiteSpace(lhchinese.attachLab))
                {
                    //附加Lable
                    System.Windows.Forms.Label attachLab = new System.Windows.Forms.Label();
                    // The optional attached label is added after the input, so it appears to its
                    // right.
                    attachLab.Text = lhchinese.attachLab;
                    attachLab.Padding = new Padding(0, 3, 0, 0);
                    attachLab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                    mainPanel.Controls.Add(attachLab);
                }

                //加载非空Lable
                if (!String.IsNullOrWhiteSpace(lhchinese.mustValues) && lhchinese.mustValues.Equals("1"))
                {
                    //非空Lable
                    System.Windows.Forms.Label labMust = new System.Windows.Forms.Label();
                    // The red star appears only when mustValues is "1", the same condition getData
                    // checks before rejecting empty input.
                    labMust.Text = "*";
                    labMust.AutoSize = true;
                    labMust.Padding = new Padding(0, 7, 0, 0);
                    labMust.ForeColor = System.Drawing.Color.Red;  
                    labMust.Font = new Font("宋体", (float)9, System.Drawing.FontStyle.Regular);

                    mainPanel.Controls.Add(labMust);
                }

                //加载提示LAble
                if(!String.IsNullOrWhiteSpace( lhchinese.promptLab))
                {
                    //提示Lable
                    System.Windows.Forms.Label promptLab = new System.Windows.Forms.Label();
                    // The optional prompt text is shown in red after the star.
                    promptLab.Text = lhchinese.promptLab;
                    promptLab.Padding = new Padding(0, 7, 0,0);
                    promptLab.AutoSize = true;
                    promptLab.ForeColor = System.Drawing.Color.Red;
                    promptLab.Font = new Font("宋体", (float)9, System.Drawing.FontStyle.Regular);

                    mainPanel.Controls.Add(promptLab);
                }


                //加载修改链接LABEL
                if(showModify)
                {
                    //链接Lable
                    System.Windows.Forms.LinkLabel linkLab = new System.Windows.Forms.LinkLabel();
                    // Shown only for password fields in edit mode, since only that case sets
                    // showModify.
                    linkLab.Text = "修改密码";
                    linkLab.Padding=new Padding(0,7,0,0);
                    linkLab.Click += new EventHandler(linkLab_Click);

                    mainPanel.Controls.Add(linkLab);
                }
            }
            catch(Exception exp)
            {
                // Failures during building, including a missing property, surface here as a
                // message instead of escaping the constructor.
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLab_Click(object sender,EventArgs e)
        {
            // The object is passed with "as", so a type other than LHGpsInfo reaches
            // modifyPassowrd as null.
            StaticUtil.modifyPassowrd(lhobject as LHGpsInfo);
        }

        /// <summary>
        /// 选行政区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
       private void linklab_Click(object sender,EventArgs e)
       {
           //调用选区用户控件
           System.Windows.Forms.LinkLabel linklab = (System.Windows.Forms.LinkLabel)sender;
           //设置默认行政区编码
           String defaultADCD = StaticUtil.ADCD;
           //如果对应LABEL的内容不为空
           if (linklab.Tag!=null&&!String.IsNullOrWhiteSpace(linklab.Tag.ToString()))
           {
               // The selector starts from the code stored on the link; a blank value falls back to
               // StaticUtil.ADCD.
               defaultADCD = linklab.Tag.ToString();
           }
           //创建选区
           SelectAdcd selectAdcdMonitor = new SelectAdcd();
           //当前行政区信息
           String LevelStr = StaticUtil.getLevelBydcd(defaultADCD);

           //行政区级数
           int setLevelInt = 1;

           //如果汉化配置表中信息行政区设置信息不为空
           if(!String.IsNullOrWhiteSpace(lhchinese.mjData))
           {
               try
               {
                   // Here mjData is read as a number of levels to add; non-numeric text leaves it
                   // at 1. Example: a current level of "2" and mjData "2" passes 4 to setData.
                   setLevelInt = Convert.ToInt32(lhchinese.mjData);
               }
               catch
               {
               }
           }
            //设置区级显示信息
           selectAdcdMonitor.setData(defaultADCD, Convert.ToInt32(LevelStr) + setLevelInt, null);
           //更改确认事件加入到选符用户控件中
            selectAdcdMonitor.confirmEvent += new System.EventHandler(this.selectAdcd_confirmEvent);
           //显示用户控件
            selectAdcdMonitor.ShowDialog();
       }

        /// <summary>
        /// Called with the chosen TreeNode as sender. Its Name is the code, shown in the textBox
        /// field and stored in this.Tag, where getData's String branch picks it up.
        /// </summary>
        private void selectAdcd_confirmEvent(object sender, EventArgs e)
       {
           //用户选择的节点信息
           System.Windows.Forms.TreeNode note = (System.Windows.Forms.TreeNode)sender;
            //设置TextBox的值
          textBox.Text = note.Name;            
          //记录值
          Tag = note.Name;
       }

       /// <summary>
       /// 复选框点击时间
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void cb_Click(object sender, EventArgs e)
       { 
             //获取当前值
            String chineseValue=this.Tag as String;
            //当前控件
            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)sender;
            //判断被选择的的情况下
            if(cb.Checked)
            {
               // Checking adds "|value|" only if it is not already present, and unchecking removes
               // every copy. Example: "|1|" becomes "|1||3|" when 3 is checked, then "|3|" when 1
               // is unchecked.
               if(chineseValue.IndexOf("|"+cb.Tag+"|")<0)
               {
                   chineseValue+="|" + cb.Tag + "|";
               }
            }
            else//判断被解除选择的的情况下
            {
               chineseValue =chineseValue.Replace("|" + cb.Tag + "|", "");
            }

            //记录值
            Tag = chineseValue;

       }

        /// <summary>
        /// 单选框点击时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
       private void rb_Click(object sender, EventArgs e)
       { 
            //当前控件
            System.Windows.Forms.RadioButton rb = (System.Windows.Forms.RadioButton)sender;
            //判断被选择的的情况下
            if(rb.Checked)
            {
                //记录值
                Tag = rb.Tag;
            }
       }


        /// <summary>
        /// 获取汉化配置表中的信息
        /// </summary>
        /// <param name="mjData"></param>
        /// <returns></returns>
        private List<LHKeyValue> getLhKeyValueList(String mjData)
        {
            //KV列表
            List<LHKeyValue> lhKeyValues=new List<LHKeyValue>();

            //根据'|'进行分割
            String[] strs=mjData.Split('|');
            // Entries are separated by '|' and each is "key value" split on a space. Blank pieces
            // are skipped, but the index i still counts them.
            for(int i=0;i<strs.Length;i++)
            {
                //获取
                String str=strs[i];
                if(!String.IsNullOrWhiteSpace(str))
                {
                    //再根据' '分割
                    String[] strsTemp=str.Split(' ');
                    //创建KV对象
                    LHKeyValue lhKeyValue = new LHKeyValue();
                    // Only the first two space-separated parts are used, so a key containing a
                    // space keeps just its first word.
                    lhKeyValue.key = strsTemp[0];
                    if(strsTemp.Length>1)
                    {
                        lhKeyValue.value = strsTemp[1];
                    }
                    else //否则默认加入序列号
                    {
                        // Without a value the piece's position becomes the value. Example: "|Yes
                        // 1|No|" splits into "", "Yes 1", "No", "" and gives (Yes,1) and (No,2).
                        lhKeyValue.value = i.ToString();
                    }
                    lhKeyValues.Add(lhKeyValue);
                }
            }
            //返回
            return lhKeyValues;
        }

        /// <summary>
        /// 参照按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, EventArgs e)
        {
            // SourceSelect is shown modally. A choice comes back through selectEvent, handled by
            // sourceSelect_selectEvent.
            try
            {
                //创建资源选择界面
                SourceSelect sourceSelect = new SourceSelect();
                //资源选择事件
                sourceSelect.selectEvent += new EventHandler(sourceSelect_selectEvent);
                //显示界面
                sourceSelect.ShowDialog(); 
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// 参照按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonJpg_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog only lists .jpg files. The chosen file is loaded twice: once as an
                // image for the preview, once as Base64 for the stored value.
                System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog();
                openFileDlg.Filter = "图片文件(jpg)|*.jpg;";
                if (openFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    Image img= StaticUtil.getImageFromFilePath(openFileDlg.FileName);
                    // Images over 640 pixels wide or 480 high are rejected, and the panel keeps
                    // its previous image and value.
                    if(img.Width>640||img.Height>480)
                    {
                        MessageBox.Show("图片过大，只支持640X480以下的图片。");
                    }
                    else
                    {
                        ((Panel)this.Tag).BackgroundImage = img;
                        //记录Base64编码
                        ((Panel)this.Tag).Tag = StaticUtil.GetBase64StringFromFile(openFileDlg.FileName);
                    } 

                    //释放
                    openFileDlg.Dispose();
                }
            }
            catch (Exception exp)
            {
                // Errors while loading or encoding the file are reported here, and the panel keeps
                // its previous value.
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// 资源选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sourceSelect_selectEvent(object sender, EventArgs e)
        {
            //选择的资源行
            DataRow dr = (DataRow)sender;

            //资源ID
            String sourceID = StaticUtil.getDataRowValue(dr, "sourceID");
            //设置图片
            ((Panel)this.Tag).BackgroundImage = StaticUtil.getImageFromSourceID(sourceID);
            //记录资源ＩＤ
            ((Panel)this.Tag).Tag = sourceID;
        }

    }
}
