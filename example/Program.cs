/*
 * Prints each chip code given on the command line, followed by the high-or-low-effective flag that
 * SmartSetHelper reports for that chip.
 */
using System;
using LCTDataContext;

namespace Example
{
    /// <summary>
    /// 示例：打印命令行给出的每个芯片代码的高低有效
    /// </summary>
    public class Program
    {
        /// <summary>
        /// 入口
        /// </summary>
        public static void Main(string[] args)
        {
            foreach (var arg in args)
            {
                // A non-numeric argument makes int.Parse throw, which ends the loop.
                int chipCode = int.Parse(arg);
                Console.WriteLine($"{chipCode} {SmartSetHelper.GetChipBaseProperty(chipCode).HighOrLowEffective}");
            }
        }
    }
}
