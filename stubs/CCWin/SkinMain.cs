// Stand-in for the CCWin skin library (outside code that cannot be had): SkinMain is the skinned
// form base class the project's windows derive from; here it is a plain Form.
namespace CCWin
{
    public class SkinMain : System.Windows.Forms.Form
    {
    }
}
