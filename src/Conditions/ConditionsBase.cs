using System.Collections.Generic;
using DataSet;

namespace CoreSystem.Conditions
{
	/// <summary>
	/// Base of the condition checks: whether one entry may be offered now, against the save being
	/// played.
	/// </summary>
	public abstract class ConditionsBase
	{
		// The save's flags, the same dictionary that the scenario graph's node events write.
		protected Dictionary<string, object> _Flg
		{
			get { return UserDataSet.Save.flags; }
		}

		protected UserDataSet _userData
		{
			get { return UserDataSet.Save; }
		}

		public abstract bool GetConditions(object id);
	}
}
