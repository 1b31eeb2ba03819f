// Game server stand-in: the minimon screens and the frames. It answers the pet main screen (the pets it
// knows, the lead and the helper's slot), equipping the lead and the helper and taking them off, opening
// the helper's slot for keys, the hatches, the hatch and fusion rate lists, the fusion and evolution
// screens and their requests, the frame inventory and a frame's equip. The pets: 1..20 hatch, 1..7 of
// grade 1, 8..14 of grade 2, 15..20 of grade 3; pet n evolves into n + 20, a grade higher. A hatch of
// grade 2 or 3 earns a star point of that grade; STAR_POINTS of them are exchanged for coins (grade 2)
// or rubies (grade 3), and the exchange is sent after the hatch's reply.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE (internal to the game): ERR_DONT_OWN_FRAME,
	// ERR_DONT_OWN_PET, ERR_AREADY_OWNED, ERR_NOT_OPEN, ERR_NOT_ENOUGH_PET.
	const int ERR_DONT_OWN_FRAME = 0x00020000 + 47, ERR_DONT_OWN_PET = 0x00020000 + 51,
		ERR_AREADY_OWNED = 0x00020000 + 72, ERR_NOT_OPEN = 0x00020000 + 77, ERR_NOT_ENOUGH_PET = 0x00020000 + 79;
	// TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_INVENITEM.
	const int ERR_NOT_ENOUGH_MATERIAL = 0x00020000 + 23;
	const int PETS = 40, HATCHED = 20, EVOLVE_PETS = 5, EVOLVE_CASH = 10, SUB_SLOT_KEYS = 3, STAR_POINTS = 3,
		STAR2_COINS = 300, STAR3_CASH = 3, FRAMES = (int) FrameIndex.FRAME_QUEST_LEGEND + 1;
	// An evolution's four materials, one to each slot of the screen (MaterialType: a chest, a key, coins,
	// the last spurt item): the state each is taken from and how many.
	static readonly int[] _materialTypes = { 5, 3, 4, 100 };
	static readonly string[] _materials = { "treasureChestCount", "treasureKeyCount", "coin", "item0" };
	static readonly uint[] _materialCounts = { 1, 1, 1000, 1 };
	// A fusion of grade 1, 2, 3: its price type (4 coins, 1 rubies) and price.
	static readonly sbyte[] _fusionPriceTypes = { 4, 4, 1 };
	static readonly uint[] _fusionPrices = { 500, 1500, 10 };
	static readonly string[] _grades = { "Silver", "Gold", "Platinum" };
	static readonly Regex _rates = new Regex("(Silver|Gold|Platinum)(HatchPetRateList|MinimonGotchaRate)ToC$");

	static bool ApplyMinimon(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		string name = request.GetType().Name;
		if (reply is XXP_TELRERO_V41_0_PetMainToC) {
			XXP_TELRERO_V41_0_PetMainToC main = (XXP_TELRERO_V41_0_PetMainToC) reply;
			Inventory(member, main.petInventory, false);
			main.equipSubPetSlot.Add(SubSlot(member));
			result["petId"] = member["equipPet"];
			result["petGrade"] = Grade((int) member["equipPet"]);
		}
		else if (request is XXP_TELRERO_V41_0_EquipPetToS) {
			ushort pet = ((XXP_TELRERO_V41_0_EquipPetToS) request).petID;
			if (member["pet" + pet] == 0) result["errCode"] = ERR_DONT_OWN_PET;
			else member["equipPet"] = pet;
			result["petId"] = member["equipPet"];
			result["petGrade"] = Grade((int) member["equipPet"]);
		}
		else if (request is XXP_LINEPANGPANG_V9_UnequipPetToS) {
			member["equipPet"] = 0;
		}
		else if (request is XXP_TELRERO_V41_0_EquipSubPetToS) {
			ushort pet = ((XXP_TELRERO_V41_0_EquipSubPetToS) request).petID;
			if (member["subSlotOpen"] == 0) result["errCode"] = ERR_NOT_OPEN;
			else if (member["pet" + pet] == 0) result["errCode"] = ERR_DONT_OWN_PET;
			else member["helpPet"] = pet;
			((XXP_TELRERO_V41_0_EquipSubPetToC) reply).equipSubPetSlot.Add(SubSlot(member));
		}
		else if (request is XXP_TELRERO_V29_6_UnequipSubPetToS) {
			member["helpPet"] = 0;
		}
		else if (request is XXP_TELRERO_V41_0_OpenSubPetSlotToS) {
			if (member["subSlotOpen"] > 0) result["errCode"] = ERR_AREADY_OWNED;
			else if (member["treasureKeyCount"] < SUB_SLOT_KEYS) result["errCode"] = ERR_NOT_ENOUGH_KEYS;
			else {
				member["treasureKeyCount"] -= SUB_SLOT_KEYS;
				member["subSlotOpen"] = 1;
			}
			((XXP_TELRERO_V41_0_OpenSubPetSlotToC) reply).equipSubPetSlot.Add(SubSlot(member));
		}
		else if (_hatch.IsMatch(name)) {
			// The next pet of the egg's grade, in turn.
			Match hatch = _hatch.Match(name);
			int grade = Array.IndexOf(_grades, hatch.Groups[1].Value) + 1;
			string price = hatch.Groups[1].Value.ToLower() + hatch.Groups[2].Value, money = hatch.Groups[2].Value.ToLower();
			if (member[money] < _hatchPrices[price]) result["errCode"] = money == "cash" ? ERR_NOT_ENOUGH_CASH : ERR_NOT_ENOUGH_COIN;
			else {
				member[money] -= _hatchPrices[price];
				IList list = (IList) reply.GetType().GetField("resultList").GetValue(reply);
				object info = Activator.CreateInstance(list.GetType().GetGenericArguments()[0]);
				Fill(info, member, null, Given(member, Next(member, "hatch", grade, HATCHED), new Dictionary<string, long>()));
				list.Add(info);
				if (grade > 1 && (member["curStar" + grade] += 1) >= STAR_POINTS) ExchangeStarPoints(member, grade);
			}
		}
		else if (_rates.IsMatch(reply.GetType().Name)) {
			// Each pet of the grade hatches in turn: the same rate for all, in hundredths of a percent.
			int grade = Array.IndexOf(_grades, _rates.Match(reply.GetType().Name).Groups[1].Value) + 1;
			List<int> pets = OfGrade(grade, HATCHED);
			if (reply.GetType().GetField("petinfoList") != null) GotchaPets(pets, (IList) reply.GetType().GetField("petinfoList").GetValue(reply));
			else {
				XXP_LINEPANGPANG_V57_0_PetRateInfo rate = new XXP_LINEPANGPANG_V57_0_PetRateInfo();
				rate.grade = (byte) grade;
				rate.hatchRate = 10000 / pets.Count;
				foreach (int pet in pets) rate.petIdList.Add((ushort) pet);
				((IList) reply.GetType().GetField("rateInfoList").GetValue(reply)).Add(rate);
			}
		}
		else if (request is XXP_TELRERO_V41_0_MinimonFusionResultInfoToS) {
			GotchaPets(OfGrade(((XXP_TELRERO_V41_0_MinimonFusionResultInfoToS) request).fusionGrade + 1, PETS), ((XXP_TELRERO_V41_0_MinimonFusionResultInfoToC) reply).minimonInfo);
		}
		else if (reply is XXP_TELRERO_V41_0_SynthesizePetMainToC) {
			XXP_TELRERO_V41_0_SynthesizePetMainToC main = (XXP_TELRERO_V41_0_SynthesizePetMainToC) reply;
			Inventory(member, main.petInventory, true);
			Array.Copy(_fusionPriceTypes, main.priceType, 3);
			Array.Copy(_fusionPrices, main.price, 3);
		}
		else if (request is XXP_LINEPANGPANG_V41_0_SynthesizePetToS) {
			// Five pets of one grade (1 to 3), paid, give the next pet of the grade above.
			List<ushort> pets = ((XXP_LINEPANGPANG_V41_0_SynthesizePetToS) request).petId;
			int grade = pets.Count > 0 ? Grade(pets[0]) : 0;
			string money = grade > 0 && grade < 4 && _fusionPriceTypes[grade - 1] == 1 ? "cash" : "coin";
			if (pets.Count != 5 || grade < 1 || grade > 3 || pets.Exists(p => Grade(p) != grade)) result["errCode"] = ERR_INVALID_PETID;
			else if (pets.Exists(p => member["pet" + p] < pets.FindAll(q => q == p).Count)) result["errCode"] = ERR_NOT_ENOUGH_PET;
			else if (member[money] < _fusionPrices[grade - 1]) result["errCode"] = money == "cash" ? ERR_NOT_ENOUGH_CASH : ERR_NOT_ENOUGH_COIN;
			else {
				member[money] -= _fusionPrices[grade - 1];
				foreach (ushort pet in pets) member["pet" + pet] -= 1;
				Given(member, Next(member, "fusion", grade + 1, PETS), result);
			}
		}
		else if (reply is XXP_TELRERO_V41_0_EvolvePetMainToC) {
			Inventory(member, ((XXP_TELRERO_V41_0_EvolvePetMainToC) reply).petInventory, true);
			Items(member, ((XXP_TELRERO_V41_0_EvolvePetMainToC) reply).itemInventory);
			result["priceType"] = 1;
			result["price"] = EVOLVE_CASH;
			result["treasureKey"] = member["treasureKeyCount"];
			result["treasureChest"] = member["treasureChestCount"];
		}
		else if (request is XXP_LINEPANGPANG_V41_0_EvolvePetToS) {
			// Five of a hatched pet, rubies and its materials give the pet it evolves into.
			ushort pet = ((XXP_LINEPANGPANG_V41_0_EvolvePetToS) request).petId;
			bool materials = true;
			for (int i = 0; i < _materials.Length; i++) materials &= member[_materials[i]] >= _materialCounts[i];
			if (pet < 1 || pet > HATCHED) result["errCode"] = ERR_INVALID_PETID;
			else if (member["pet" + pet] < EVOLVE_PETS) result["errCode"] = ERR_NOT_ENOUGH_PET;
			else if (member["cash"] < EVOLVE_CASH) result["errCode"] = ERR_NOT_ENOUGH_CASH;
			else if (!materials) result["errCode"] = ERR_NOT_ENOUGH_MATERIAL;
			else {
				member["cash"] -= EVOLVE_CASH;
				for (int i = 0; i < _materials.Length; i++) member[_materials[i]] -= _materialCounts[i];
				member["pet" + pet] -= EVOLVE_PETS;
				Given(member, pet + HATCHED, result);
			}
			Items(member, ((XXP_LINEPANGPANG_V41_0_EvolvePetToC) reply).itemInventory);
			result["treasureKey"] = member["treasureKeyCount"];
			result["treasureChest"] = member["treasureChestCount"];
		}
		else if (reply is XXP_TELRERO_V9_5_FrameInventoryToC) {
			XXP_TELRERO_V9_5_FrameInventoryToC frames = (XXP_TELRERO_V9_5_FrameInventoryToC) reply;
			for (int i = 0; i < FRAMES; i++) frames.frameInventory.Add((sbyte) (member["frame" + i] > 0 ? 1 : 0));
			frames.nickname = "User " + member.number;
		}
		else if (request is XXP_TELRERO_V7_EquipFrameToS) {
			byte frame = ((XXP_TELRERO_V7_EquipFrameToS) request).frameIndex;
			if (member["frame" + frame] == 0) result["errCode"] = ERR_DONT_OWN_FRAME;
			else member["equipFrameIndex"] = frame;
		}
		else return false;
		return true;
	}

	static int Grade(int pet)
	{
		return pet > HATCHED ? 1 + Grade(pet - HATCHED) : pet > 0 ? 1 + (pet - 1) / 7 : 0;
	}

	static List<int> OfGrade(int grade, int last)
	{
		List<int> pets = new List<int>();
		for (int pet = 1; pet <= last; pet++) if (Grade(pet) == grade) pets.Add(pet);
		return pets;
	}

	/// <summary>
	/// The next pet of a grade in the turn kept under that name.
	/// </summary>
	static int Next(Member member, string turn, int grade, int last)
	{
		List<int> pets = OfGrade(grade, last);
		return pets[(int) (member[turn + grade]++ % pets.Count)];
	}

	/// <summary>
	/// A pet given: its count goes up; the result under the names of HatchPetResultInfo's fields. It
	/// offers to evolve once there are enough of a pet that evolves.
	/// </summary>
	static Dictionary<string, long> Given(Member member, int pet, Dictionary<string, long> result)
	{
		long count = member["pet" + pet] += 1;
		result["petIDResult"] = pet;
		result["petGrade"] = Grade(pet);
		result["petCount"] = count;
		result["isEvolvable"] = pet <= HATCHED && count >= EVOLVE_PETS ? 1 : 0;
		result["evolvedPetId"] = pet <= HATCHED ? pet + HATCHED : 0;
		return result;
	}

	/// <summary>
	/// The pets the stand-in knows, or those owned; a hatched pet names the pet it evolves into and
	/// the materials.
	/// </summary>
	static void Inventory(Member member, List<XXP_TELRERO_V41_0_PetSlot> inventory, bool owned)
	{
		for (int pet = 1; pet <= PETS; pet++) {
			if (owned && member["pet" + pet] == 0) continue;
			XXP_TELRERO_V41_0_PetSlot slot = new XXP_TELRERO_V41_0_PetSlot();
			slot.id = (ushort) pet;
			slot.grade = (byte) Grade(pet);
			slot.petCount = (uint) member["pet" + pet];
			slot.isOwned = slot.petCount > 0;
			slot.showNotEvolvable = pet > HATCHED;
			if (pet <= HATCHED) {
				slot.evolvePetId = (ushort) (pet + HATCHED);
				for (int i = 0; i < _materials.Length; i++) {
					XXP_TELRERO_V30_5_MaterialInfo material = new XXP_TELRERO_V30_5_MaterialInfo();
					material.materialType = _materialTypes[i];
					material.priceCount = _materialCounts[i];
					slot.materialList.Add(material);
				}
			}
			inventory.Add(slot);
		}
	}

	static void Items(Member member, List<ushort> items)
	{
		for (int i = 0; i < 7; i++) items.Add((ushort) member["item" + i]);
	}

	static void GotchaPets(List<int> pets, IList list)
	{
		foreach (int pet in pets) {
			XXP_TELRERO_V41_0_GotchaPetInfo info = new XXP_TELRERO_V41_0_GotchaPetInfo();
			info.id = (ushort) pet;
			info.grade = (byte) Grade(pet);
			list.Add(info);
		}
	}

	/// <summary>
	/// The helper's slot; the mission that opens it to keys counts as done.
	/// </summary>
	static XXP_TELRERO_V41_0_EquipSubPetSlot SubSlot(Member member)
	{
		XXP_TELRERO_V41_0_EquipSubPetSlot slot = new XXP_TELRERO_V41_0_EquipSubPetSlot();
		slot.isCompleatedMission = true;
		slot.isOpen = member["subSlotOpen"] > 0;
		slot.openPrice = SUB_SLOT_KEYS;
		slot.petId = (ushort) member["helpPet"];
		slot.petGrade = (byte) Grade(slot.petId);
		return slot;
	}

	static void ExchangeStarPoints(Member member, int grade)
	{
		Dictionary<string, long> paid = new Dictionary<string, long> { { "star2Coin", grade == 2 ? STAR2_COINS : 0 }, { "star3Cash", grade == 3 ? STAR3_CASH : 0 } };
		member["curStar" + grade] = 0;
		member["coin"] += paid["star2Coin"];
		member["cash"] += paid["star3Cash"];
		XXP_LINEPANGPANG_V23_ExchangeStarPointToC exchange = new XXP_LINEPANGPANG_V23_ExchangeStarPointToC();
		Fill(exchange, member, null, paid);
		member.outbox.Add(exchange);
	}
}
