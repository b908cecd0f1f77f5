/*
 * Defines a level system over SDLevelData whose onRegist, onInitSystem, onStartUpdate, onUpdate
 * and event registration overrides are all empty.
 */
using System;
using ShineEngine;


/// <summary>
/// 关卡系统(负责管理关卡,预加载进程,以便关卡能迅速切换)
/// </summary>
public class LevelSystem:BaseSystem<SDLevelData>
{
	public override void onRegist() {
		
	}
	
	public override void onInitSystem() {
		
	}
	
	public override void onStartUpdate() {
		
	}
	
	public override void onUpdate(int dt) {
	}
	
	public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap) {
		
	}
}
