// 替身：LED 控制软件的芯片管理器 Nova.DMLayer.Object.ChipManager（以 Jint 运行芯片脚本 Chips/<芯片代码>.js）
using System;
using System.IO;
using Jint;

namespace Nova.DMLayer.Object.ChipManager
{
    /// <summary>
    /// 芯片管理器
    /// </summary>
    public class ChipManager
    {
        /// <summary>
        /// 调用芯片脚本中的函数，返回其结果文本
        /// </summary>
        public object CallToJs(ModuleChipType chipType, string funcName, params object[] args)
        {
            var engine = new Engine();
            engine.Execute(File.ReadAllText(GetScriptPath(chipType.ChipCode)));
            return engine.Invoke(funcName, args ?? new object[0]).ToString();
        }

        /// <summary>
        /// 芯片脚本的路径，脚本存在即为已知芯片
        /// </summary>
        internal static string GetScriptPath(int chipCode)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Chips", chipCode + ".js");
        }
    }

    /// <summary>
    /// 芯片基本属性
    /// </summary>
    public class ChipBaseProp
    {
        /// <summary>
        /// 高低有效
        /// </summary>
        public bool HighOrLowEffective { get; set; }
    }
}
