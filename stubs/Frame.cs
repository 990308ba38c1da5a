// 替身：LED 控制软件的框架库 Nova.SampleFrameWork.Common 与 Frame.Utilities.Helper（单例、JSON 工具）
using Newtonsoft.Json;

namespace Nova.SampleFrameWork.Common
{
    /// <summary>
    /// 单例
    /// </summary>
    public static class NormalSingleton<T> where T : new()
    {
        /// <summary>
        /// T 的唯一实例
        /// </summary>
        public static T Instance { get; } = new T();
    }
}

namespace Frame.Utilities.Helper
{
    /// <summary>
    /// JSON 工具
    /// </summary>
    public static class JsonUtils
    {
        /// <summary>
        /// JSON 文本转为对象
        /// </summary>
        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
