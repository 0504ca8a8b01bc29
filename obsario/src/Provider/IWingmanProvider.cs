/*
 * Declares storage for WingmanModel records keyed by padawan and wingman IDs. It covers queries by
 * flags, by user or by pair, saving, single and bulk deletion, and changes to the active or future
 * links of one padawan–wingman pair.
 */
namespace obsario.Provider
{
	using System.Collections.Generic;

	using obsario.Model;

	public interface IWingmanProvider
	{
		List<WingmanModel> Get(bool padawans, bool? allowedWingmen);
		List<WingmanModel> GetActives(int userId);
		List<int> GetActiveWingmenForForwarding(List<int> userIds);
		List<WingmanModel> GetActivesAndFuture(int padawanID, int wingmanID);
		WingmanModel Get(int ID);

		void Save(WingmanModel wingman, bool? optionPadawanIsInModel);
		void Delete(int ID);
		void DeleteList(List<WingmanModel> list);
		
		/// <summary>
		/// CanConnect takes two strings, who and wingman, instead of the int IDs used elsewhere.
		/// </summary>
		bool CanConnect(string who, string wingman);
		void DeleteFutureWingmen(int padawanID, int wingmanID);
		void DeleteActivesWingmen(int padawanID, int wingmanID);
		void UpdateActiveWingmen(int padawanID, int wingmanID);
	}
}
