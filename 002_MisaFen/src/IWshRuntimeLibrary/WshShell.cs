using System;
using System.Reflection;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Windows脚本宿主的Shell对象（COM，仅Windows可用），按ProgID创建
    /// </summary>
    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            object shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
            return shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { pathLink });
        }
    }
}
