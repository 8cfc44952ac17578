using UnityEngine;
using cn.bmob.io;

public class BmobGameObject : BmobTable
{

	public BmobGameObject () {}

	public BmobLong score {
		get;
		set;
	}

	public string playerName {
		get;
		set;
	}

	public string type {
		get;
		set;
	}

	/// <summary>
	/// 读取数据
	/// </summary>
	/// <param name="input">Input.</param>
	public override void readFields (BmobInput input)
	{
		// The base call restores the inherited table fields before this class's own columns.
		base.readFields (input);

		// These keys must match the ones used in write, or saved values will not load back.
		this.score = input.getLong ("score");
		this.type = input.getString ("type");
		this.playerName = input.getString ("playerName");
	}

	/// <summary>
	/// 更新数据
	/// </summary>
	/// <param name="output">Output.</param>
	/// <param name="all">If set to <c>true</c> all.</param>
	public override void write (BmobOutput output, bool all)
	{
		base.write (output, all);

		output.Put ("score", score);
		output.Put ("type", type);
		output.Put ("playerName", playerName);
	}
}
