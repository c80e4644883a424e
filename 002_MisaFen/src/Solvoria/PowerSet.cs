using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MisaFen;
using Solvoria.tools;
using System.Threading;

namespace Solvoria
{
    public partial class PowerSet : Form
    {
        public bool modifyFlg;
        LHSingleLoginObj singleLoginObj;
        
        Bitmap bitmapTmp;
        private string key;
        private Point basePoint;

        WebBrowser webBrowser1;
        public PowerSet()
        {
            InitializeComponent();
            addWebbroswer();//添加智能浏览器
        }
        private void addWebbroswer()
        {
            object o = SoldeTec.getInstanceByDllName("TorneVik.dll", "DALRADEX.DALRADEX");
            webBrowser1 = o as WebBrowser;
            if (webBrowser1 != null)
            {
                webBrowser1.Dock = DockStyle.Fill;
                panelWB.Controls.Add(webBrowser1);
            }
        }

        public void setData(LHSingleLoginObj _dr)
        {
            singleLoginObj = _dr;

            if(!singleLoginObj.loginUrl.EndsWith("exe"))
            {
                selectPicBtn.Visible = false;
                webBrowser1.Url = new Uri(singleLoginObj.loginUrl);
            }
            else
            {
                selectPicBtn.Visible = true;
                labSbPrompt.Visible = false;
                beginBtn.Visible = false;
                panelImg.Visible = true;
                panelWB.Visible = false;
            }
            if (singleLoginObj.loginType.Equals("1"))
            {
                keyPanel.Visible = true;
                picPanel.Visible = false;
                checkBtn.Visible = true;
            }
            else
            {
                keyPanel.Visible = false;
                picPanel.Visible = true;
                checkBtn.Visible = false;
            }
        }

        private void beginBtn_Click(object sender, EventArgs e)
        {
            beginBtn.Enabled = false;
            if (!singleLoginObj.loginUrl.EndsWith("exe"))
            {
                bitmapTmp = printSingleScreen(panelWB);
                panelImg.Visible = true;
                panelImg.Width = panelWB.Width;
                panelImg.Height = panelWB.Height;
                panelImg.BackgroundImage = bitmapTmp;
            }
            
            currentIndex = 0;

            try
            {
                panelImg.MouseClick -= new System.Windows.Forms.MouseEventHandler(panelImg_Click);
            }
            catch (Exception)
            { }
            panelImg.MouseClick += new System.Windows.Forms.MouseEventHandler(panelImg_Click);

            panelWB.Visible = false;
            
        }

        int currentIndex = 1; //当前点击次数
        //点击操作  1 ：点击登录框  2：密码框 3 登录按钮
        private void panelImg_Click(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            Point p1 = new Point(p.X, e.Location.Y);
            
            switch (currentIndex)
            {
                case 0:
                    List<ColorSearchObject> list1 = getMouseEventColor(bitmapTmp, p1);
                    Point p5 = getResultColor(bitmapTmp, list1);
                    if (p5.X == p1.X && Math.Abs(p5.Y - p1.Y) < 20)
                    {
                        key1Dot.Visible = true;
                        key1Dot.Left = p5.X;
                        key1Dot.Top = p5.Y;

                        basePoint = p1;
                        key = createKeyByColorList(list1);
                        rightPanel.Visible = true;
                        labSbPrompt.Visible = false;

                        btnUserID.ForeColor = Color.FromArgb(255, 128, 0);

                        if (singleLoginObj.loginType.Equals("1"))
                        {
                            try
                            {
                                checkBtn.Visible = true;
                                panelImg.MouseClick -= new System.Windows.Forms.MouseEventHandler(panelImg_Click);
                            }
                            catch (Exception)
                            { }
                        }
                        else
                        {
                            currentIndex = 1;
                            break;
                        }
                    }
                    else 
                    {

                        MessageBox.Show("识别失败，请稍微换个位置进行点击。");
                    }
                    break;
                case 1:
                    int x = p1.X - basePoint.X;
                    int y = p1.Y - basePoint.Y;
                    key = key + "@" + x + "," + y;
                    states1.Visible = true;
                    states1Lab.Visible = true;
                    btnUserID.ForeColor = Color.FromArgb(0, 195, 127);
                    btnPassword.ForeColor = Color.FromArgb(255, 128, 0);
                    promptArrow.Location = new Point(226, 30);
                    currentIndex = 2;
                    break;
                case 2:
                    int x1 = p1.X - basePoint.X;
                    int y1 = p1.Y - basePoint.Y;
                    key = key + "@" + x1 + "," + y1;
                    states2.Visible = true;
                    states2Lab.Visible = true;
                    btnPassword.ForeColor = Color.FromArgb(0, 195, 127);
                    btnConfirm.ForeColor = Color.FromArgb(255, 128, 0);
                    promptArrow.Location = new Point(430, 30);
                    currentIndex = 3;
                    break;
                case 3:
                    int x2 = p1.X - basePoint.X;
                    int y2 = p1.Y - basePoint.Y;
                    key = key + "@" + x2 + "," + y2;
                    states3.Visible = true;
                    states3Lab.Visible = true;
                    btnConfirm.ForeColor = Color.FromArgb(0, 195, 127);
                    promptArrow.Visible = false;
                    checkBtn.Visible = true;
                    try
                    {
                        panelImg.MouseClick -= new System.Windows.Forms.MouseEventHandler(panelImg_Click);
                    }
                    catch (Exception)
                    {}
                    break;
            }
        }

        private string createKeyByColorList(List<ColorSearchObject> listColor)
        {
            string key="";
            int argb ;
            int step1;
            foreach (var item in listColor)
            {
                var color = item.color;
                argb= color.ToArgb();
                step1 = item.step;
                key += argb + "," + step1+"|";
            }
        
            if(key.Length>0)
            { 
                key = key.Substring(0, key.Length - 1);
            }
            return key;
        }

        private Point getResultColor(Bitmap _bitmap, List<ColorSearchObject> listColor)
        {
            var color = listColor[listColor.Count - 1].color;
            for (int x = 0; x < _bitmap.Width; x++)
            {
                for (int y = 0; y < _bitmap.Height; y++)
                {
                    var cc = _bitmap.GetPixel(x, y);
                    if (cc == color)
                    {
                        int x1=yzDetail(_bitmap, x, y, listColor);
                        if (x1 > 0)
                        {
                            return new Point(x1, y);
                        }
                    }
                }
            }
            return new Point(0, 0);
        }

        private int yzDetail(Bitmap _bitmap, int x, int y, List<ColorSearchObject> listColor)
        {
            for (int i=listColor.Count-1;i>0;i--)
            {
                ColorSearchObject dr = listColor[i];
                Color c1 = _bitmap.GetPixel(x, y);
                if (c1 != dr.color)
                {
                    return 0;
                }
                int step = dr.step;
                x = x + step;
            }
            return x;          
        }

        private List<ColorSearchObject> getMouseEventColor(Bitmap bitmap, Point point)
        {
            List<ColorSearchObject> list = new List<ColorSearchObject>();  //结果集
            Color color = bitmap.GetPixel(point.X, point.Y);
            list.Add(new ColorSearchObject(color, 0));
            getNextColor(bitmap, ref list, point, color);
            return list;
        }

        
        private void getNextColor(Bitmap bitmap, ref List<ColorSearchObject> list, Point point, Color color)
        {
            if (point.X <1)
            {
                return ;
            }

            int fixX = 0;
            while (list.Count < 10)
            {
                fixX++;               
                if (point.X - fixX < 0)
                {
                    return;
                }
          
                Point p1 = new Point(point.X - fixX, point.Y);
                Color color1 = bitmap.GetPixel(p1.X, p1.Y);
                if (color1 != color)
                {
                    list.Add(new ColorSearchObject(color1, fixX));
                    getNextColor(bitmap, ref list, p1, color1);
                }
            }
        }

        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(
            IntPtr hdcDest,		//	目标DC的句柄
            int nXDest,			//	目标矩形左上角的X逻辑坐标
            int nYDest,			//	目标矩形左上角的Y逻辑坐标
            int nWidth,			//	目标矩形的宽度
            int nHeight,		//	目标矩形的高度
            IntPtr hdcSrc,		//	源DC的句柄
            int nXSrc,			//	源矩形左上角的X逻辑坐标
            int nYSrc,			//	源矩形左上角的Y逻辑坐标
            int dwRop			//	光栅的操作值
            );
        /// <summary>
        /// 单窗体截图
        /// </summary>
        /// <param name="control">要截取的控件</param>
        private Bitmap printSingleScreen(Control control)
        {
            Graphics g1 = control.CreateGraphics();
            //建立与前台画面等大的 Bitmap 
            Bitmap MyImage = new Bitmap(control.Width, control.Height, g1);
            //从位图创建一个Graphics对象，该对象可以修改位图
            Graphics g2 = Graphics.FromImage(MyImage);
            IntPtr dc1 = g1.GetHdc(); //	返回与此 Graphics 关联的句柄
            IntPtr dc2 = g2.GetHdc(); //	返回与此 Graphics 关联的句柄
            BitBlt(dc2, 0, 0, control.Width, control.Height, dc1, 0, 0, 13369376);
            g1.ReleaseHdc(dc1);             //	释放由Graphics.GetHdc方法获得的句柄
            g2.ReleaseHdc(dc2); //	释放由Graphics.GetHdc方法获得的句柄

            g1.Dispose();
            g2.Dispose();
            return MyImage;
        }

        private void btnPassword_Click(object sender, EventArgs e)
        {
            currentIndex = 2;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            currentIndex = 3;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            panelImg.Visible = false;
            checkBtn.Enabled = false;
           
            string urlBase64 = singleLoginObj.loginUrl;
            string name = singleLoginObj.name;
            key =key+"@"+stringToInt(key1Ipt.Text)+","+stringToInt(key2Ipt.Text)+","+stringToInt(key3Ipt.Text);
            string param = StaticUtil.getBase64FromString(urlBase64) + " " + name + " " + key + " "+singleLoginObj.userId+" "+singleLoginObj.password;
            //验证

            string exeName = "SolvoriaExeOpen.exe";
            if (!urlBase64.EndsWith("exe"))
            {
                exeName = "SolvoriaWebBroswer.exe";
                panelImg.Visible = false;
            }
            StaticUtil.runEXE(Application.StartupPath + "\\" + exeName,param);
            Thread.Sleep(1000);
            checkBtn.Visible = false;
            YzcgPanel.Visible = true;
        }

        private int stringToInt(string baseString)
        {
            try
            {
                return Convert.ToInt32(baseString);
            }
            catch
            {
                return 0;
            }
        }

        private void yesBtn_Click(object sender, EventArgs e)
        {
            singleLoginObj.key = key;
            modifyFlg = true;
            Close();
        }

        private void noBtn_Click(object sender, EventArgs e)
        {
            checkBtn.Enabled = true;
            checkBtn.Visible = false;
            YzcgPanel.Visible = false;
            key1Dot.Visible = false;
            rightPanel.Visible = false;
            beginBtn.Enabled = true;
            labSbPrompt.Visible = true;

            panelImg.Visible = false;
            panelWB.Visible = true;

            states1.Visible = false;
            states1Lab.Visible = false;

            states2.Visible = false;
            states2Lab.Visible = false;

            states3.Visible = false;
            states3Lab.Visible = false;

            promptArrow.Visible = true;
            promptArrow.Location = new Point(46, 30);

            btnUserID.ForeColor = Color.DarkGray;
            btnPassword.ForeColor = Color.DarkGray;
            btnConfirm.ForeColor = Color.DarkGray;
            if (singleLoginObj.loginUrl.EndsWith("exe"))
            {
                panelImg.Visible = true;
            }
        }

        private void PowerForUrl_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (bitmapTmp != null)
                {
                    bitmapTmp.Dispose();
                }
                webBrowser1.Dispose();

                GC.Collect(); //请求垃圾回收

                GC.WaitForPendingFinalizers();  //等待垃圾被回收
            }
            catch (Exception)
            {
    
            }
        }

        private void selectPicBtn_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "无损图片文件(png)|*.png;";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    panelImg.BackgroundImage = StaticUtil.getImageFromFilePath(ofd.FileName);
                    bitmapTmp = new Bitmap(panelImg.BackgroundImage);
                    ofd.Dispose();
                    selectPicBtn.Visible = false;
                    beginBtn.Visible = true;
                    labSbPrompt.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
