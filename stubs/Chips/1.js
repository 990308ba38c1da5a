// 替身：芯片 1 的芯片脚本（LED 控制软件每种驱动芯片由一个脚本描述）
function getBaseProp() {
    return JSON.stringify({ chipCode: 1, chipName: "Chip1" });
}

function getXBitData() {
    return JSON.stringify({ xBitHighValidEn: 1 });
}
