/*
 * Drives the currency, bag, house, factory, guide and level systems through their event helpers
 * after Game.start, then reads the results back through the system utils. Timed steps advance with
 * Game.run. The expected numbers follow from the rows in Game.tables.
 */
using System.Collections.Generic;
using ShineEngine;
using Xunit;

/// <summary>The game systems (003), driven through their events on the game clock.</summary>
public class SystemsTests
{
	[Fact]
	public void currencyIsAddedAndSpentByType()
	{
		Game.start();
		// 50 then -20 on type 1 leaves 30.
		EventAddCurrencyData.addCurrency(1,50);
		EventAddCurrencyData.addCurrency(1,-20);
		EventAddCurrencyData.addCurrency(2,7);
		EventAddCurrencyData.addCurrency(9,100);

		Assert.Equal(30,CurrencySystemUtils.getCurrencyNum(1));
		Assert.Equal(7,CurrencySystemUtils.getCurrencyNum(2));
	}

	[Fact]
	public void bagKeepsItsCapacityUntilItLevelsUp()
	{
		Game.start();
		bool? added=null;
		EventAddItemData.addItem(101,8,false,ok=>added=ok);
		Assert.True(added);
		// 8+3 exceeds Warehouse row 1's capacity of 10, so the add fails and the 8 stay.
		EventAddItemData.addItem(101,3,false,ok=>added=ok);
		Assert.False(added);
		Assert.Equal(8,BagSystemUtils.getItemData(101).num);

		// gold and diamonds take no room: they go to the purse
		EventAddItemData.addItem(1,500,false);
		Assert.Equal(500,CurrencySystemUtils.getCurrencyNum(1));

		// Level 2 takes row 2's capacity of 20, so the same 3 now fit.
		BagSystemUtils.bagUpLv();
		Assert.Equal(2,BagSystemUtils.getBagLv());
		Assert.Equal(20,BagSystemUtils.getCapacity());
		EventAddItemData.addItem(101,3,false,ok=>added=ok);
		Assert.True(added);
	}

	[Fact]
	public void houseGetsServiceNeedAndTaskOnTheClock()
	{
		Game.start();
		// 2000 ms is 20 frames; taskId 5 is the only Taskbubble row.
		MapSystemUtils.getBuilds()["h1"]=new SDBuildData{id="h1",type=1,lv=1,x=2,y=2};
		Game.run(2000);

		Assert.Equal(1,HouseSystemUtils.getServerEnoughAwardData("h1").subtype);
		Assert.Equal(5,HouseSystemUtils.getTaskData("h1").taskId);
	}

	[Fact]
	public void factoryProductionFinishesOnTheGameClock()
	{
		Game.start();
		EventAddItemData.addItem(101,5,false);
		EventCreateFactoryData.createFactory("f1",0);
		Assert.Equal(1,FactorySystemUtils.getWorkShopNum("f1"));

		int made=-1;
		// Output 3's formula takes two of item 101, so 5 drops to 3.
		EventManufactureData.manufacture("f1",0,3,(type,err)=>made=err);
		Assert.Equal(0,made);
		Assert.Equal(3,BagSystemUtils.getItemData(101).num);

		// Its 60 s are not up after 59 s, but are after 11 more frames.
		Game.run(59000);
		Assert.True(FactorySystemUtils.getCountdown("f1",0)>0);
		Game.run(1100);
		Assert.Equal(0,FactorySystemUtils.getCountdown("f1",0));

		int delivered=-1;
		EventDeliveryData.delivery("f1",0,false,err=>delivered=err);
		Assert.Equal(0,delivered);
		// The row's num of 2 goes to item 201, and the emptied slot reads type -1.
		Assert.Equal(2,BagSystemUtils.getItemData(201).num);
		Assert.Equal(-1,FactorySystemUtils.getItemData("f1",0).type);
	}

	[Fact]
	public void guideMovesToItsNextStepAndSavesIt()
	{
		Game.start();
		GuideSystemUtils.setGuideStep("1_1",null);
		bool called=false;
		GuideSystemUtils.nextStep(()=>called=true);

		Assert.True(called);
		Assert.Equal("1_2",GuideSystemUtils.getCurGuideStep());
		Assert.Equal("1_2",GPlayer.data.guide.step);
	}

	[Fact]
	public void levelRisesWhenExperienceReachesTheNeed()
	{
		Game.start();
		EventAddExpData.createAndDispatch(99);
		Assert.Equal(1,UserSystemUtils.getUserLv());

		// 99+251=350 passes Leve's 100 and 200, leaving 50 at level 3.
		EventAddExpData.createAndDispatch(251);
		Assert.Equal(3,UserSystemUtils.getUserLv());
		Assert.Equal(50,UserSystemUtils.getUserExp());
	}
}
