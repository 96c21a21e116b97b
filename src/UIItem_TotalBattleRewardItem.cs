/*
 * Shows one reward icon chosen by name. Setting RewardType uses reflection to hide the GameObject
 * in every public field, then turns on the one whose field name equals the given string. An
 * unknown name leaves every icon hidden.
 */
using UnityEngine;
using System.Reflection;

public class UIItem_TotalBattleRewardItem : MonoBehaviour {
    public GameObject gold;
    public GameObject gem;
    public GameObject hero;
    public GameObject honorPt;
    public GameObject randomEvolutionTicket;
    public GameObject NormalLuckyBox;
    public GameObject RareLuckyBox;
    public GameObject UniqueLuckyBox;
    public GameObject pig;
    public GameObject transcendence;
    public GameObject growthCrystal;
    public GameObject growthPotion_Normal;
    public GameObject growthPotion_Rare;
    public GameObject growthPotion_Unique;
    public GameObject soulStone;
    public GameObject equipItem;
    public GameObject EnchantWeapon;
    public GameObject EnchantArmor;
    public GameObject EnchantAcc;
    public GameObject heroSelect;
    public GameObject transcendenceSelect;
    public GameObject karma;

    public string RewardType {
        set {
            var TypeReward = typeof(UIItem_TotalBattleRewardItem);

            // GetFields with no flags returns public fields only, so private members are never
            // touched. Fields that do not hold a GameObject are skipped by the cast.
            foreach(FieldInfo field in TypeReward.GetFields()) {
                var reward = field.GetValue(this) as GameObject;
                if(reward != null) {
                    reward.SetActive(false);
                }
            }

            // The match is exact and case-sensitive: "gem" shows the gem icon, but "Gem" finds no
            // field. A new reward kind needs a public GameObject field whose name matches the data
            // string.
            FieldInfo fieldInfo = TypeReward.GetField(value);
            if(fieldInfo != null) {
                var reward = fieldInfo.GetValue(this) as GameObject;
                if(reward != null) {
                    reward.SetActive(true);
                }
            }
        }
    }

    void OnDestroy() {
        gold = null;
        gem = null;
        hero = null;
        honorPt = null;
        randomEvolutionTicket = null;
        NormalLuckyBox = null;
        RareLuckyBox = null;
        UniqueLuckyBox = null;
        pig = null;
        transcendence = null;
        growthCrystal = null;
        growthPotion_Normal = null;
        growthPotion_Rare = null;
        growthPotion_Unique = null;
        soulStone = null;
        equipItem = null;
        EnchantWeapon = null;
        EnchantArmor = null;
        EnchantAcc = null;
        heroSelect = null;
        transcendenceSelect = null;
        karma = null;
    }

    void Reset() {
	
	}
}
