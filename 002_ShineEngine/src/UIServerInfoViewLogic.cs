/*
 * Fills an info panel for one building category. initInfo stores the category in serverType, sets
 * the icon, and picks one of three pages of the serverinfo controller, filling it with counts
 * taken from service configs and map buildings. Create, move and remove build events re-run
 * initInfo with the stored type after a delay of 1, so the counts reflect the changed map. The
 * park page also refreshes every update while it is showing, as well as after its own delayed
 * first fill.
 */
using System;
using ShineEngine;
using System.Collections.Generic;

public class UIServerInfoViewData : IShowData
{
	public int serverType;
	public UIServerInfoViewData(){}
}
public class UIServerInfoViewLogic : BaseLogic
{
	private int serverType;
	public override void onCreate()
	{
		Ctrl.log("[UIServerInfoView] logic 构建完成 ...");
	}
	public override void onLoadStart()
	{
		Ctrl.log("[UIServerInfoView] 开始加载 model ...");
	}
	public override void onLoadEnd()
	{
		Ctrl.log("[UIServerInfoView] model 加载完成 ...");
	}
	public override void onShow(){
		Ctrl.log("[UIServerInfoView] model 显示 ...");
		// serverType must be set here first, because the event handlers re-run initInfo with the
		// stored value.
		initInfo(showData.serverType);
	}
	public override void onEnterStart()
	{
		Ctrl.log("[UIServerInfoView] model 开始入场动作 ...");
	}
	public override void onEnterEnd()
	{
		Ctrl.log("[UIServerInfoView] model 完成入场动作 ...");
	}
	public override void onUpdate(int dt)
	{
		// Page 2 is the park page; while it is showing, the population is recomputed on every
		// update.
		if(model.serverinfo.selectedIndex == 2) {
			int nl = HouseSystemUtils.getAllBuffPopulation();
			string name = "公园";
			setServerinfo_3(name,nl);
		}
	}
	public override void onExitStart()
	{
		Ctrl.log("[UIServerInfoView] model 开始离场动作 ...");
	}
	public override void onExitEnd()
	{
		Ctrl.log("[UIServerInfoView] model 完成离场动作 ...");
	}
	public override void onDispose()
	{
		Ctrl.log("[UIServerInfoView] model 销毁完成 ...");
	}
	public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
	{
		eventBindMap[EnumSysEvent.CreateBuild] += handleCreateBuild;
		eventBindMap[EnumSysEvent.MoveBuild] += handleMoveBuild;
		eventBindMap[EnumSysEvent.RemoveBuild] += handleRemoveBuild;
	}
	public void handleCreateBuild(BaseSystemEvt evt)
	{
		EventCreateBuildData data = (EventCreateBuildData)evt;
		TimeDriver.instance.setTimeOut(() =>{
			initInfo(serverType);
		},1);
	}
	public void handleMoveBuild(BaseSystemEvt evt)
	{
		EventMoveBuildData data = (EventMoveBuildData)evt;
		TimeDriver.instance.setTimeOut(() =>{
			// Moving a building does not re-run initInfo for the park category; creation and
			// removal do.
			if (serverType != EnumHouseType.Park) {
				initInfo(serverType);
			}
			
		},1);
	}
	public void handleRemoveBuild(BaseSystemEvt evt)
	{
		EventRemoveBuildData data = (EventRemoveBuildData)evt;
		TimeDriver.instance.setTimeOut(() =>{
			initInfo(serverType);
		},1);
	}

	public void initInfo(int servertype) {
		serverType = servertype;
		setIcon(serverType);
		// A type matching no case still sets serverType and the icon but leaves the page and its
		// values as they were.
		switch (servertype) {
			case EnumHouseType.Residence:{
				initType_1();
				break;
			}
			case EnumHouseType.Commercial:{
				initType_2();
				break;
			}
			case EnumHouseType.Industry :{
				initType_3();
				break;
			}	
			case EnumHouseType.Function:{
				initType_4();
				break;
			}	
			case EnumHouseType.Park:{
				initType_5();
				break;
			}
		}
	}

	public void setServerinfo_1(int nl,int xq) {
		
		// Both bars share the larger value as their max, so they are drawn to one scale. For
		// example, nl 30 and xq 50 give max 50, bar1 at 30 and bar2 full at 50.
		if (nl > xq) {
			model.tils_1_progressbar1.max = nl;
			model.tils_1_progressbar1.value = nl;
			model.tils_1_progressbar2.max = nl;
			model.tils_1_progressbar2.value = xq;
		}else{
			model.tils_1_progressbar1.max = xq;
			model.tils_1_progressbar1.value = nl;
			model.tils_1_progressbar2.max = xq;
			model.tils_1_progressbar2.value = xq;
		}
	}
	public void setServerinfo_2(int nl,int xq) {
		model.tils_2_num1.text = nl + "";
		model.tils_2_num2.text = xq + "";
	}
	public void setServerinfo_3(string name,int nl) {
		model.tils_3_name.text = name;
		model.tils_3_num.text = nl + "";
	}
	public void setIcon(int type) {
		// The icon is chosen by number, so type 3 loads icon_top_3 from the Common package.
		model.tils_icon.asLoader.url = "ui://Common/icon_top_" + type;
	}

	//住房
	public void initType_1() {
		model.serverinfo.selectedIndex = 0;
		int nl = 0;
		// Capacity is the sum of each matching service's configured volume. int.Parse throws if a
		// volume string is not an integer.
		foreach (var service in CityServerSystemUtils.getCityServerByType(EnumHouseType.Residence)) {
			GServicebuildingConfig myServiceConfig = GServicebuildingConfig.getG(service.Value.subtype);
			nl += int.Parse(myServiceConfig.volume);
		}	
		int xq = 0;
		// Demand counts builds from getBuilds(1) whose lv is non-zero. The commercial and industry
		// pages below count the same set.
		foreach (var house in MapSystemUtils.getBuilds(1)){
			if (house.Value.lv != 0) {
				xq++;
			}
		}
		setServerinfo_1(nl,xq);
	}
	//商业
	public void initType_2() {
		model.serverinfo.selectedIndex = 0;
		int nl = 0;
		foreach (var service in CityServerSystemUtils.getCityServerByType(EnumHouseType.Commercial)) {
			GServicebuildingConfig myServiceConfig = GServicebuildingConfig.getG(service.Value.subtype);
			nl += int.Parse(myServiceConfig.volume);
		}	
		int xq = 0;
		foreach (var house in MapSystemUtils.getBuilds(1)){
			if (house.Value.lv != 0) {
				xq++;
			}
		}
		setServerinfo_1(nl,xq);
	}
	//工业
	public void initType_3() {
		model.serverinfo.selectedIndex = 0;
		int nl = 0;
		foreach (var service in CityServerSystemUtils.getCityServerByType(EnumHouseType.Industry)) {
			GServicebuildingConfig myServiceConfig = GServicebuildingConfig.getG(service.Value.subtype);
			nl += int.Parse(myServiceConfig.volume);
		}	
		int xq = 0;
		foreach (var house in MapSystemUtils.getBuilds(1)){
			if (house.Value.lv != 0) {
				xq++;
			}
		}
		setServerinfo_1(nl,xq);

	}
	//功能
	public void initType_4() {
		model.serverinfo.selectedIndex = 1;
		int nl = 0;
		int xq = 0;
		Dictionary<string,SDBuildData> dic = CityServerSystemUtils.getCityServerByType(EnumHouseType.Function);
		// Used as a set: each buffed building key is counted once, however many function services
		// cover it.
		Dictionary<string,string> dicAll = new Dictionary<string,string>();
		
		foreach (var service in dic) {
			int serviceType = GServicebuildingConfig.getG(service.Value.subtype).servicetype;
			// Reads only the aura list entry that matches the service's own service type.
			for (int index = 0; index < service.Value.auramgr.aurasList[serviceType].buffs.Count; index++) {
				string key = service.Value.auramgr.aurasList[serviceType].buffs[index];
				if (MapSystemUtils.getBuilds().ContainsKey(key) && MapSystemUtils.getBuilds()[key].lv != 0) {
					if (!dicAll.ContainsKey(key)) {
						dicAll[key] = key;
					}
				}
			}
		}	
		nl = dicAll.Count;
		foreach (var house in MapSystemUtils.getBuilds(1)){
			if (house.Value.lv != 0) {
				xq++;
			}
		}
		// Covered buildings are subtracted from all levelled buildings, so xq is the uncovered
		// remainder. For example, 10 levelled builds where services buff A twice and B once give
		// nl 2 and xq 8.
		xq -= nl;
		setServerinfo_2(nl,xq);

	}
	//公园
	public void initType_5() {
		model.serverinfo.selectedIndex = 2;
		string name = "公园";

		// The first fill of the park page waits a delay of 10; until then the old text stays,
		// apart from onUpdate's refresh.
		TimeDriver.instance.setTimeOut(() =>{
			int nl = HouseSystemUtils.getAllBuffPopulation();
			Ctrl.log("aaaaaaaaaaaaa",nl);
			setServerinfo_3(name,nl);
		},10);
	}

	UIServerInfoView model
	{
		get
		{
			return (UIServerInfoView)_model;
		}
	}

	UIServerInfoViewData showData
	{
		get
		{
			return (UIServerInfoViewData)_showData;
		}
	}
	public UIServerInfoViewLogic() : base("UIServerInfoView"){ bindChilds(); }
	public UIServerInfoViewLogic(string name = "") : base(name){ bindChilds(); }
	private void bindChilds(){}
	public override string getModelName(){ return "UIServerInfoView"; }
	public override int getViewType(){ return 3; }
	public override string getPackageName(){ return "UIBuildButtonView"; }

	static IntIntMap serialIDDict = new IntIntMap();

	public static UIServerInfoViewData newData()
	{
		return new UIServerInfoViewData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(UIServerInfoViewData showData = null)
	{
		if (showData == null)
		{
			showData = UIServerInfoViewLogic.newData();
		}
		int serialID = GameC.fgui.addView(new UIServerInfoViewLogic(), showData);
		UIServerInfoViewLogic.serialIDDict[serialID] = serialID;
		return serialID;
	}

	public static void dispose(int serialID = -1)
	{
		if (serialID == -1)
		{
			int[] keys = UIServerInfoViewLogic.serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
			return;
		}
		GameC.fgui.removeView(serialID, false);
	}
}
