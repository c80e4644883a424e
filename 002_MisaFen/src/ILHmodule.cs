/*
 * Callbacks a module receives: GE load success, paired activate/inactivate calls, left-panel
 * open/close, and entering or leaving out-pic mode.
 */
using System.Windows.Forms;

namespace MisaFen
{
    public interface ILHmodule
    {
        /**
        加载模块GE元素成功时被调用
        */ 
        void loadGESuccess();

        void activeFunction();
        void inactiveFunction();

        void leftPanelClose();
        void leftPanelOpen();

        void enterOutPicMode();
        void exitOutPicMode();
    }
}
