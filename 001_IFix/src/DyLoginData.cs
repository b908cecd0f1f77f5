/*
 * Pooled login dynamic data: create takes an instance from the shared static pool and calls onUse,
 * and dispose returns it to that pool.
 */
using ShineEngine;

public class DyLoginData:BaseDynamicData
{
	private static readonly DynamicDataPool<DyLoginData> _pool=new DynamicDataPool<DyLoginData>(()=>new DyLoginData());

	private DyLoginData():base(EnumDynamicType.login)
	{

	}

	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static DyLoginData create()
	{
		DyLoginData data=_pool.getOne();
		data.onUse();
		return data;
	}
}
