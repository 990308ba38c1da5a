/*
 * Reaches the current chip's current-gain interface and forwards gain reads and writes to it. The
 * interface is found through the data context of the first register control of
 * ConstValue.NowSelectChipCommon. Every public method looks the interface up again on each call.
 * When there is no selected chip, no register, a data context that is not an IChipCurrentGain, or
 * an exception during lookup, the getters return null and SetGainInfo returns false.
 */
using ChipCommon.Interfaces;
using Nova.DMLayer.Common;
using Nova.DMLayer.Object.XxController;
using Nova.DMLayer.Object.ChipCommonData;
using ChipCommon;


namespace LCTDataContext
{
    /// <summary>
    /// 芯片功耗调节帮助类
    /// </summary>
    public class ChipGainHelper
    {
        /// <summary>
        /// 获得当前芯片功耗电流调节信息（IChipCurrentGain接口实例）
        /// </summary>
        private static IChipCurrentGain GetChipCurrentGain()
        {
            // Any exception while walking the selection chain is swallowed, so callers see it the
            // same way as a chip without gain support.
            try
            {
                var chipComm = ConstValue.NowSelectChipCommon;
                // A null chip or a null Register makes the null-conditional comparison false, so
                // both cases fall through to the null return.
                if (chipComm?.Register?.Count > 0)
                {
                    var reg = chipComm.Register[0];
                    // Only the first register is consulted, and `as` gives null when its data
                    // context does not implement IChipCurrentGain.
                    return reg.UC_Resister.DataContext as IChipCurrentGain;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得当前芯片功耗电流调节信息
        /// </summary>
        public static GainInfo GetGainInfo()
        {
            var chipCurGain = GetChipCurrentGain();
            if (chipCurGain == null) return null;

            return chipCurGain.GetGainInfo();
        }

        /// <summary>
        /// 设置当前芯片功耗电流调节
        /// </summary>
        /// <param name="gainInfo">新的芯片功耗电流调节参数</param>
        public static bool SetGainInfo(GainInfo gainInfo)
        {
            var chipCurGain = GetChipCurrentGain();
            if (chipCurGain == null) return false;

            // This call is outside the lookup's try block, so exceptions thrown by the interface's
            // SetGainInfo propagate to the caller.
            chipCurGain.SetGainInfo(gainInfo);
            // True only means that a gain interface was found and the call returned.
            return true;
        }

        /// <summary>
        /// 创建当前芯片自定义电流调节信息
        /// </summary>
        /// <remarks>
        /// 根据new CustomCurrentGainSetUC().GetSetItemValue()设置的自定义数值创建
        /// （自定义界面上选中的恒流值）
        /// </remarks>
        public static CurrentGainStepInfo CreateDefineCurrentGainStepInfo()
        {
            var chipCurGain = GetChipCurrentGain();
            if (chipCurGain == null) return null;

            return chipCurGain.CreateDefineCurrentGainStepInfo();
        }

        /// <summary>
        /// 获得当前芯片电流调节量级信息
        /// </summary>
        public static CurrentGainStepInfo GetGainStepInfo()
        {
            var chipCurGain = GetChipCurrentGain();
            if (chipCurGain == null) return null;

            return chipCurGain.GetGainStepInfo();
        }

        /// <summary>
        /// 获得当前芯片电流调节默认功耗等级
        /// </summary>
        public static DefaultGain GetDefaultGain()
        {
            var chipCurGain = GetChipCurrentGain();
            if (chipCurGain == null) return null;

            return chipCurGain.GetDefaultGain();
        }
    }
}
