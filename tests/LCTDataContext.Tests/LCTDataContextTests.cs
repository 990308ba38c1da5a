/*
 * Tests SmartSetHelper and ChipGainHelper through the shared singletons CommonConstValue.Instance
 * and ConstValue.NowSelectChipCommon. Chip scripts Chips/1.js and Chips/2.js must be present.
 */
using ChipCommon.Enums;
using ChipCommon.Factory;
using Nova.DMLayer.Common;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.ChipCommonData;
using Nova.PDLayer.Plugins.ChipsLoader;
using Xunit;

namespace LCTDataContext.Tests
{
    /// <summary>
    /// 接口库的测试，共用库的静态状态，故在同一个类中
    /// </summary>
    public class LCTDataContextTests
    {
        [Fact]
        public void SaveModuleDisParm_CopiesFirstDriverChipNumToEachDataGroup()
        {
            // The loader returns null if Chips/1.js is absent, and the next line would then throw.
            // Otherwise the module starts with one data group, and only slot 0 of its 32-slot pair
            // array is filled.
            CommonConstValue.Instance.ReceiverCardInstance = FourthChipLoader.GetFourthGenerationReceiverCard(ModuleChipTypeHelpher.Parse(1));
            var module = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0];
            module.DataGroupCount = 3;
            // Slots 1 and 2 are still null here, so SaveModuleDisParm must create them and copy
            // slot 0's count of 4 into them.
            module.DataGroupDriverChipNumPairArray[0].DriverChipNum = 4;

            SmartSetHelper.SaveModuleDisParm();

            // Expects one group entry per data group, all on connection 0, with the module and
            // cabinet indices both equal to the group index.
            Assert.Equal(3, module.ModuleGroupInfoArr.Length);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(i, module.DataGroupDriverChipNumPairArray[i].DataGroup);
                Assert.Equal(4, module.DataGroupDriverChipNumPairArray[i].DriverChipNum);
                Assert.Equal(0, module.ModuleGroupInfoArr[i].ConnectIndex);
                Assert.Equal(i, module.ModuleGroupInfoArr[i].DataGroupInModule);
                Assert.Equal(i, module.ModuleGroupInfoArr[i].DataGroupInCabinet);
            }
        }

        /// <summary>
        /// Chip 1 is expected to report false, and chip 2 true.
        /// </summary>
        [Theory]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void GetChipBaseProperty_HighOrLowEffectiveIsTheInverseOfXBitHighValidEn(int chipCode, bool highOrLowEffective)
        {
            Assert.Equal(highOrLowEffective, SmartSetHelper.GetChipBaseProperty(chipCode).HighOrLowEffective);
        }

        [Fact]
        public void ChipGainHelper_WorksOnlyOnTheSelectedChip()
        {
            Assert.Null(ChipGainHelper.GetGainInfo());
            Assert.Null(ChipGainHelper.GetGainStepInfo());
            Assert.Null(ChipGainHelper.GetDefaultGain());
            Assert.Null(ChipGainHelper.CreateDefineCurrentGainStepInfo());
            var gain = new GainInfo();
            Assert.False(ChipGainHelper.SetGainInfo(gain));

            // When Chips/1.js exists, this call selects a new chip through
            // ConstValue.NowSelectChipCommon. The gain calls that follow then act on that chip.
            ChipFactoryHelper.CreateUserControl("1", "0", TransferState.MonitorChip, out _, true);

            Assert.True(ChipGainHelper.SetGainInfo(gain));
            // The getter must return the very instance that was set, not a copy.
            Assert.Same(gain, ChipGainHelper.GetGainInfo());
        }
    }
}
