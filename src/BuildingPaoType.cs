/// <summary>
/// Implicit values from 0; AllianceHelp1 and AllianceHelp2 are separate request-state bubbles.
/// </summary>
public enum BuildingPaoType{
	ResHarvest,//收取资源
	Hospital,//医院气泡
	Laboratory,//科研
	Training,//训练
	AllianceHelp1,//申请帮助
	AllianceHelp2,//已申请帮助
	BuildFree,//免费加速
	LaboratoryFree,//研究免费
	Rank
}
