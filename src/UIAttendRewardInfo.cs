/*
 * Fills one reward cell from two inputs the caller sets first: the cell index iDay and the reward
 * data in ItemInfo. UpdateInfo hides every icon and resets the cell to the normal layout. It then
 * asks AttendRewardManager.IndexToDay for the day number. Days 7, 14, 21 and 28 switch the cell to
 * a large layout: the second background, Label_Amount_Big in place of Label, and the large icon
 * variants. A switch on the reward type then shows the icon and writes the text for that reward,
 * and a comparison of iDay with AttendRewardManager.attendCount marks earlier cells as passed. For
 * the current cell it starts Coroutine_Today, which waits until the UIPanel_AttendRewardLoginEvent
 * panel reports showFinished before it fades in the today marker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIAttendRewardInfo : MonoBehaviour {
  /// <summary>
  /// Cell index. It is compared directly with AttendRewardManager.instance.attendCount to choose
  /// the passed or today marker, and passed to IndexToDay for the day number that is shown and
  /// tested. It must be set before UpdateInfo runs, because nothing in this class assigns it.
  /// </summary>
  public              int                   iDay                                       = 0;
  /// <summary>
  /// Reward shown by the cell. UpdateInfo casts type to E_Type to choose the branch. It reads index
  /// as the sub-kind enum, as a locale key suffix, as a table key or as a number compared with
  /// fixed lists. It uses amount for the count text. This class only reads it, so the caller
  /// replaces or edits it before calling UpdateInfo.
  /// </summary>
  public              AttachedItemJson      ItemInfo                                   = new AttachedItemJson();
  /// <summary>
  /// Receives the day number from IndexToDay(iDay) as plain text, with no formatting.
  /// </summary>
  public              UILabel               Label_Day                                  = null;
  /// <summary>
  /// Text label for the normal layout. UpdateInfo switches its GameObject on at the start and off
  /// again on days 7, 14, 21 and 28, when Label_Amount_Big takes its place.
  /// </summary>
  public              UILabel               Label                                      = null;
  /// <summary>
  /// Text label for the large layout. It is hidden at the start of UpdateInfo and shown only when
  /// the day is 7, 14, 21 or 28. Every case writes here instead of to Label in that layout.
  /// </summary>
  public              UILabel               Label_Amount_Big                           = null;
  /// <summary>
  /// Most icons come in pairs. The plain field is shown in the normal layout and its _BigSpSize
  /// partner in the large layout. UpdateInfo turns every field of both kinds off before choosing
  /// one of them.
  /// </summary>
  public              GameObject            SpriteCoin                                 = null;
  public              GameObject            SpriteCoin_BigSpSize                       = null;
  public              GameObject            SpriteGem                                  = null;
  public              GameObject            SpriteGem_BigSpSize                        = null;
  /// <summary>
  /// Also shown for StaminaPotion rewards, which have no icon pair of their own.
  /// </summary>
  public              GameObject            SpriteStemina                              = null;
  public              GameObject            SpriteStemina_BigSpSize                    = null;
  public              GameObject            SpriteHonor                                = null;
  public              GameObject            SpriteHonor_BigSpSize                      = null;
  public              GameObject            SpriteGuildPt                              = null;
  public              GameObject            SpriteGuildPt_BigSpSize                    = null;
  public              GameObject            SpriteLoyaltyPt                            = null;
  public              GameObject            SpriteLoyaltyPt_BigSpSize                  = null;
  public              GameObject            SpriteFriendShip                           = null;
  public              GameObject            SpriteFriendShip_BigSpSize                 = null;
  /// <summary>
  /// The rune, hero and transcend material icons follow a different naming. The MiniSize field is
  /// the normal-layout icon, and the field with no suffix is the large-layout icon.
  /// </summary>
  public              GameObject            SpriteRuneMiniSize                         = null;
  public              GameObject            SpriteRune                                 = null;
  /// <summary>
  /// Select variants are shown for package rewards (RunePackage and HeroPackage). The variants
  /// without Select are shown for the gacha reward types.
  /// </summary>
  public              GameObject            SpriteRuneSelectMiniSize                   = null;
  public              GameObject            SpriteRuneSelect                           = null;
  /// <summary>
  /// Gold rune icons replace the plain rune icons when ItemInfo.index appears in the grade list of
  /// the rune case being handled.
  /// </summary>
  public              GameObject            SpriteGoldRuneMiniSize                     = null;
  public              GameObject            SpriteGoldRune                             = null;
  public              GameObject            SpriteGoldRuneSelectMiniSize               = null;
  public              GameObject            SpriteGoldRuneSelect                       = null;
  public              GameObject            SpriteHeroRandomMiniSize                   = null;
  public              GameObject            SpriteHero                                 = null;
  public              GameObject            SpriteHeroSelectMiniSize                   = null;
  public              GameObject            SpriteHeroSelect                           = null;
  public              GameObject            SpriteExpPotion                            = null;
  public              GameObject            SpriteExpPotion_BigSpSize                  = null;
  public              GameObject            SpriteGoldPotion                           = null;
  public              GameObject            SpriteGoldPotion_BigSpSize                 = null;
  /// <summary>
  /// Transcend material icons replace the hero icons when a hero reward's index equals the constant
  /// in its case: 801 for the three hero gacha types and 8000 for HeroPackage.
  /// </summary>
  public              GameObject            SpriteTranscendMaterialRandomMiniSize      = null;
  public              GameObject            SpriteTranscendMaterial                    = null;
  public              GameObject            SpriteTranscendMaterialSelectMiniSize      = null;
  public              GameObject            SpriteTranscendMaterialSelect              = null;
  public              GameObject            SpriteRandomEvolutionTicket                = null;
  public              GameObject            SpriteRandomEvolutionTicket_BigSpSize      = null;
  public              GameObject            SpriteSoulStamp                            = null;
  public              GameObject            SpriteSoulStamp_BigSpSize                  = null;
  public              GameObject            SpriteCharacterStatusUp                    = null;
  public              GameObject            SpriteCharacterStatusUp_BigSpSize          = null;
  public              GameObject            SpriteGrowthPocketCrystal                  = null;
  public              GameObject            SpriteGrowthPocketCrystal_BigSpSize        = null;
  public              GameObject            SpriteGrowthPocketBigCrystal               = null;
  public              GameObject            SpriteGrowthPocketBigCrystal_BigSpSize     = null;
  public              GameObject            SpriteGrowthPocketNormal                   = null;
  public              GameObject            SpriteGrowthPocketNormal_BigSpSize         = null;
  public              GameObject            SpriteGrowthPocketRare                     = null;
  public              GameObject            SpriteGrowthPocketRare_BigSpSize           = null;
  public              GameObject            SpriteGrowthPocketUnique                   = null;
  public              GameObject            SpriteGrowthPocketUnique_BigSpSize         = null;
  public              GameObject            SpriteGrowthPocketHighest                  = null;
  public              GameObject            SpriteGrowthPocketHighest_BigSpSize        = null;
  /// <summary>
  /// The lucky box fields _1, _2 and _3 follow the Normal, Rare and Unique values of
  /// E_PremiumLuckyBox. The _key pair is used by the PremiumLuckyBoxKey point type.
  /// </summary>
  public              GameObject            SpriteLuckyBox_1                           = null;
  public              GameObject            SpriteLuckyBox_1_BigSpSize                 = null;
  public              GameObject            SpriteLuckyBox_2                           = null;
  public              GameObject            SpriteLuckyBox_2_BigSpSize                 = null;
  public              GameObject            SpriteLuckyBox_3                           = null;
  public              GameObject            SpriteLuckyBox_3_BigSpSize                 = null;
  public              GameObject            SpriteLuckyBox_key                         = null;
  public              GameObject            SpriteLuckyBox_Key_BigSpSize               = null;
  /// <summary>
  /// Backdrop shown together with any of the three large lucky box icons. It has no normal-layout
  /// partner.
  /// </summary>
  public              GameObject            SpriteLuckyBox_Bg_BigSize                  = null;
  /// <summary>
  /// There are three normal-layout equip item icons: grade gacha, index gacha and package. They map
  /// to two large icons, because both gacha types share SpriteEquipItem_BigSpSize.
  /// </summary>
  public              GameObject            SpriteEquipItemGrade                       = null;
  public              GameObject            SpriteEquipItemPackage                     = null;
  public              GameObject            SpriteEquipItemPackage_BigSpSize           = null;
  public              GameObject            SpriteEquipItemIndex                       = null;
  public              GameObject            SpriteEquipItem_BigSpSize                  = null;
  public              GameObject            SpriteKarma                                = null;
  public              GameObject            SpriteKarma_BigSpSize                      = null;
  public              GameObject            SpriteSoulStone                            = null;
  public              GameObject            SpriteSoulStone_BigSpSize                  = null;
  /// <summary>
  /// The Point switch maps these suffixes as follows: _i to elemIcePoint, _e to elemElectricPoint,
  /// _n to elemEarthPoint and _f to elemFirePoint.
  /// </summary>
  public              GameObject            SpriteEssence_e                            = null;
  public              GameObject            SpriteEssence_e_BigSpSize                  = null;
  public              GameObject            SpriteEssence_n                            = null;
  public              GameObject            SpriteEssence_n_BigSpSize                  = null;
  public              GameObject            SpriteEssence_i                            = null;
  public              GameObject            SpriteEssence_i_BigSpSize                  = null;
  public              GameObject            SpriteEssence_f                            = null;
  public              GameObject            SpriteEssence_f_BigSpSize                  = null;
  /// <summary>
  /// The Strengthen pairs follow E_EnchantStone: _w for Weapon, _e for Aromr and _acc for
  /// Accessory.
  /// </summary>
  public              GameObject            SpriteStrengthen_w                         = null;
  public              GameObject            SpriteStrengthen_w_BigSpSize               = null;
  public              GameObject            SpriteStrengthen_e                         = null;
  public              GameObject            SpriteStrengthen_e_BigSpSize               = null;
  public              GameObject            SpriteStrengthen_acc                       = null;
  public              GameObject            SpriteStrengthen_acc_BigSpSize             = null;
  public              GameObject            Sprite_Change_NickName                     = null;
  public              GameObject            Sprite_Change_NickName_BigSpSize           = null;
  public              GameObject            Sprite_State_Reset                         = null;
  public              GameObject            Sprite_State_Reset_BigSpSize               = null;
  /// <summary>
  /// The dimension fragment pair is shown for the DimensionStone point type, not for the
  /// ItemFragment reward type.
  /// </summary>
  public              GameObject            Sprite_Fragment_dimension                  = null;
  public              GameObject            Sprite_Fragment_dimension_BigSpSize        = null;
  public              GameObject            Sprite_Fragment_weapon                     = null;
  public              GameObject            Sprite_Fragment_weapon_BigSpSize           = null;
  public              GameObject            Sprite_Fragment_magicweapon                = null;
  public              GameObject            Sprite_Fragment_magicweapon_BigSpSize      = null;
  public              GameObject            Sprite_Fragment_helmet                     = null;
  public              GameObject            Sprite_Fragment_helmet_BigSpSize           = null;
  public              GameObject            Sprite_Fragment_armor                      = null;
  public              GameObject            Sprite_Fragment_armor_BigSpSize            = null;
  public              GameObject            Sprite_Fragment_gloves                     = null;
  public              GameObject            Sprite_Fragment_gloves_BigSpSize           = null;
  public              GameObject            Sprite_Fragment_cape                       = null;
  public              GameObject            Sprite_Fragment_cape_BigSpSize             = null;
  public              GameObject            Sprite_Fragment_pants                      = null;
  public              GameObject            Sprite_Fragment_pants_BigSpSize            = null;
  public              GameObject            Sprite_Fragment_boots                      = null;
  public              GameObject            Sprite_Fragment_boots_BigSpSize            = null;
  /// <summary>
  /// Shown for ItemFragmentPackage rewards, whose text comes from a format string in the locale
  /// table.
  /// </summary>
  public              GameObject            Sprite_Fragment_select                     = null;
  public              GameObject            Sprite_Fragment_select_BigSpSize           = null;
  public              GameObject            Sprite_Fragment_lottery                    = null;
  public              GameObject            Sprite_Fragment_lottery_BigSpSize          = null;
  /// <summary>
  /// Pig icons replace the random hero icons for HeroGachaGradeMaxLevel and HeroGachaGrade rewards
  /// whose index is 8, 7, 501, 520 or 521.
  /// </summary>
  public              GameObject            Sprite_Pig                                 = null;
  public              GameObject            Sprite_Pig_BigSpSize                       = null;
  /// <summary>
  /// Passed-day marker for cells whose iDay is below attendCount. On days 7, 14, 21 and 28,
  /// CheckBig replaces it.
  /// </summary>
  public              GameObject            Check                                      = null;
  public              GameObject            CheckBig                                   = null;
  /// <summary>
  /// Today and TodayStamp, or their Big versions on days 7, 14, 21 and 28, are shown by
  /// Coroutine_Today on the cell whose iDay equals attendCount. Today and TodayBig need a
  /// TweenAlpha component, because the coroutine plays it.
  /// </summary>
  public              GameObject            Today                                      = null;
  public              GameObject            TodayBig                                   = null;
  public              GameObject            Item                                       = null;
  public              GameObject            TodayStamp                                 = null;
  public              GameObject            TodayStampBig                              = null;
  /// <summary>
  /// SpriteBG_1 is the normal background and SpriteBG_2 the large-layout one. The reset in
  /// UpdateInfo turns the first on and the second off, and the large layout swaps them.
  /// </summary>
  public              GameObject            SpriteBG_1                                 = null;
  public              GameObject            SpriteBG_2                                 = null;

  /// <summary>
  /// Clears the GameObject references when this component is destroyed. It does not deactivate or
  /// destroy the referenced objects. Label_Day, Label, Label_Amount_Big and ItemInfo keep their
  /// values.
  /// </summary>
  private void OnDestroy() {
    SpriteCoin            = null;
    SpriteCoin_BigSpSize  = null;
    SpriteGem             = null;
    SpriteGem_BigSpSize   = null;
    SpriteStemina         = null;
    SpriteStemina_BigSpSize   = null;
    SpriteHonor           = null;
    SpriteHonor_BigSpSize = null;
    SpriteGuildPt         = null;
    SpriteGuildPt_BigSpSize   = null;
    SpriteLoyaltyPt       = null;
    SpriteLoyaltyPt_BigSpSize = null;
    SpriteFriendShip      = null;
    SpriteFriendShip_BigSpSize = null;
    SpriteRuneMiniSize     = null;
    SpriteRune            = null;
    SpriteRuneSelectMiniSize = null;
    SpriteRuneSelect      = null;
    SpriteGoldRuneMiniSize = null;
    SpriteGoldRune        = null;
    SpriteGoldRuneSelectMiniSize = null;
    SpriteGoldRuneSelect  = null;
    SpriteHeroRandomMiniSize = null;
    SpriteHero            = null;
    SpriteHeroSelectMiniSize = null;
    SpriteHeroSelect      = null;
    SpriteExpPotion       = null;
    SpriteExpPotion_BigSpSize = null;
    SpriteGoldPotion      = null;
    SpriteGoldPotion_BigSpSize= null;
    SpriteTranscendMaterialRandomMiniSize  = null;
    SpriteTranscendMaterial= null;
    SpriteTranscendMaterialSelectMiniSize  = null;
    SpriteTranscendMaterialSelect  = null;
    SpriteRandomEvolutionTicket    = null;
    SpriteRandomEvolutionTicket_BigSpSize = null;
    SpriteSoulStamp       = null;
    SpriteSoulStamp_BigSpSize = null;
    SpriteCharacterStatusUp= null;
    SpriteCharacterStatusUp_BigSpSize = null;
    SpriteGrowthPocketCrystal    = null;
    SpriteGrowthPocketCrystal_BigSpSize = null;
    SpriteGrowthPocketBigCrystal = null;
    SpriteGrowthPocketBigCrystal_BigSpSize = null;
    SpriteGrowthPocketNormal    = null;
    SpriteGrowthPocketNormal_BigSpSize = null;
    SpriteGrowthPocketRare = null;
    SpriteGrowthPocketRare_BigSpSize = null;
    SpriteGrowthPocketUnique= null;
    SpriteGrowthPocketUnique_BigSpSize = null;
    SpriteGrowthPocketHighest= null;
    SpriteGrowthPocketHighest_BigSpSize = null;
    SpriteLuckyBox_1      = null;
    SpriteLuckyBox_1_BigSpSize = null;
    SpriteLuckyBox_2      = null;
    SpriteLuckyBox_2_BigSpSize = null;
    SpriteLuckyBox_3      = null;
    SpriteLuckyBox_3_BigSpSize = null;
    SpriteLuckyBox_key    = null;
    SpriteLuckyBox_Key_BigSpSize = null;
    SpriteLuckyBox_Bg_BigSize    = null;
    SpriteEquipItemGrade  = null;
    SpriteEquipItemPackage= null;
    SpriteEquipItemPackage_BigSpSize = null;
    SpriteEquipItemIndex  = null;
    SpriteEquipItem_BigSpSize = null;
    SpriteKarma           = null;
    SpriteKarma_BigSpSize = null;
    SpriteSoulStone       = null;
    SpriteSoulStone_BigSpSize = null;
    SpriteEssence_e       = null;
    SpriteEssence_e_BigSpSize = null;
    SpriteEssence_n       = null;
    SpriteEssence_n_BigSpSize = null;
    SpriteEssence_i       = null;
    SpriteEssence_i_BigSpSize = null;
    SpriteEssence_f       = null;
    SpriteEssence_f_BigSpSize = null;
    SpriteStrengthen_w    = null;
    SpriteStrengthen_w_BigSpSize= null;
    SpriteStrengthen_e    = null;
    SpriteStrengthen_e_BigSpSize= null;
    SpriteStrengthen_acc  = null;
    SpriteStrengthen_acc_BigSpSize = null;
    Sprite_Change_NickName= null;
    Sprite_Change_NickName_BigSpSize = null;
    Sprite_State_Reset    = null;
    Sprite_State_Reset_BigSpSize = null;
    Sprite_Fragment_dimension = null;
    Sprite_Fragment_dimension_BigSpSize = null;
    Sprite_Fragment_weapon= null;
    Sprite_Fragment_weapon_BigSpSize = null;
    Sprite_Fragment_magicweapon = null;
    Sprite_Fragment_magicweapon_BigSpSize = null;
    Sprite_Fragment_helmet= null;
    Sprite_Fragment_helmet_BigSpSize = null;
    Sprite_Fragment_armor = null;
    Sprite_Fragment_armor_BigSpSize = null;
    Sprite_Fragment_gloves= null;
    Sprite_Fragment_gloves_BigSpSize = null;
    Sprite_Fragment_cape  = null;
    Sprite_Fragment_cape_BigSpSize = null;
    Sprite_Fragment_pants = null;
    Sprite_Fragment_pants_BigSpSize = null;
    Sprite_Fragment_boots = null;
    Sprite_Fragment_boots_BigSpSize = null;
    Sprite_Fragment_select= null;
    Sprite_Fragment_select_BigSpSize = null;
    Sprite_Fragment_lottery = null;
    Sprite_Fragment_lottery_BigSpSize = null;
    Sprite_Pig            = null;
    Sprite_Pig_BigSpSize  = null;
    Check                 = null;
    CheckBig              = null;
    Today                 = null;
    TodayBig              = null;
    Item                  = null;
    TodayStamp            = null;
    TodayStampBig         = null;
    SpriteBG_1            = null;
    SpriteBG_2            = null;
  }

  /// <summary>
  /// Rebuilds the cell in a fixed order. It makes the object visible, resets the layout and every
  /// icon, chooses the layout from the day number, shows the icon and text for the reward type, and
  /// then sets the passed or today marker. Every GameObject field used below must be assigned in
  /// the scene. A missing one throws a NullReferenceException partway through, which leaves the
  /// cell half updated. The reset does not include the passed and today markers.
  /// </summary>
  public void UpdateInfo() {
    // The object is activated first because StartCoroutine at the end of this method does not run
    // on an inactive GameObject. NGUITools.GetActive tests whether the object is active in the
    // hierarchy. SetActive(true) only sets the object's own flag, so an inactive parent still
    // keeps it hidden.
    if (!NGUITools.GetActive( gameObject )) {
      gameObject.SetActive( true );
    }

    // Reset to the normal layout: small label on, large label off, then every icon off. This stops
    // an icon shown by an earlier call on the same cell from staying visible next to the new one.
    // A new icon field must be switched off here as well as switched on in its case below.
    Label_Amount_Big. gameObject.SetActive( false );
    Label.gameObject.SetActive( true );
    SpriteCoin        .SetActive( false );
    SpriteCoin_BigSpSize.SetActive( false );
    SpriteGem         .SetActive( false );
    SpriteGem_BigSpSize .SetActive( false );
    SpriteStemina     .SetActive( false );
    SpriteStemina_BigSpSize.SetActive( false );
    SpriteHonor       .SetActive( false );
    SpriteHonor_BigSpSize .SetActive( false );
    SpriteGuildPt     .SetActive( false );
    SpriteGuildPt_BigSpSize .SetActive( false );
    SpriteLoyaltyPt   .SetActive( false );
    SpriteLoyaltyPt_BigSpSize .SetActive( false );
    SpriteFriendShip  .SetActive( false );
    SpriteFriendShip_BigSpSize .SetActive( false );
    SpriteRuneMiniSize.SetActive( false );
    SpriteRune        .SetActive( false );
    SpriteRuneSelectMiniSize .SetActive( false );
    SpriteRuneSelect  .SetActive( false );
    SpriteGoldRuneMiniSize .SetActive( false );
    SpriteGoldRune    .SetActive( false );
    SpriteGoldRuneSelectMiniSize .SetActive( false );
    SpriteGoldRuneSelect .SetActive( false );
    SpriteHeroRandomMiniSize .SetActive( false );
    SpriteHero        .SetActive( false );
    SpriteHeroSelectMiniSize .SetActive( false );
    SpriteHeroSelect  .SetActive( false );
    SpriteExpPotion   .SetActive( false );
    SpriteExpPotion_BigSpSize .SetActive( false );
    SpriteGoldPotion  .SetActive( false );
    SpriteGoldPotion_BigSpSize .SetActive( false );
    SpriteTranscendMaterialRandomMiniSize .SetActive( false );
    SpriteTranscendMaterial .SetActive( false );
    SpriteTranscendMaterialSelectMiniSize .SetActive( false );
    SpriteTranscendMaterialSelect .SetActive( false );
    SpriteRandomEvolutionTicket    .SetActive( false );
    SpriteRandomEvolutionTicket_BigSpSize .SetActive( false );
    SpriteSoulStamp   .SetActive( false );
    SpriteSoulStamp_BigSpSize .SetActive( false );
    SpriteCharacterStatusUp.SetActive( false );
    SpriteCharacterStatusUp_BigSpSize.SetActive( false );
    SpriteGrowthPocketCrystal    .SetActive( false );
    SpriteGrowthPocketCrystal_BigSpSize .SetActive( false );
    SpriteGrowthPocketBigCrystal .SetActive( false );
    SpriteGrowthPocketBigCrystal_BigSpSize .SetActive( false );
    SpriteGrowthPocketNormal    .SetActive( false );
    SpriteGrowthPocketNormal_BigSpSize .SetActive( false );
    SpriteGrowthPocketRare .SetActive( false );
    SpriteGrowthPocketRare_BigSpSize .SetActive( false );
    SpriteGrowthPocketUnique.SetActive( false );
    SpriteGrowthPocketUnique_BigSpSize.SetActive( false );
    SpriteGrowthPocketHighest.SetActive( false );
    SpriteGrowthPocketHighest_BigSpSize.SetActive( false );
    SpriteLuckyBox_1  .SetActive( false );
    SpriteLuckyBox_1_BigSpSize.SetActive( false );
    SpriteLuckyBox_2  .SetActive( false );
    SpriteLuckyBox_2_BigSpSize.SetActive( false );
    SpriteLuckyBox_3  .SetActive( false );
    SpriteLuckyBox_3_BigSpSize.SetActive( false );
    SpriteLuckyBox_key.SetActive( false );
    SpriteLuckyBox_Key_BigSpSize.SetActive( false );
    SpriteLuckyBox_Bg_BigSize.SetActive( false );
    SpriteEquipItemGrade.SetActive( false );
    SpriteEquipItemPackage.SetActive( false );
    SpriteEquipItemPackage_BigSpSize.SetActive( false );
    SpriteEquipItemIndex.SetActive( false );
    SpriteEquipItem_BigSpSize.SetActive( false );
    SpriteKarma       .SetActive( false );
    SpriteKarma_BigSpSize .SetActive( false );
    SpriteSoulStone   .SetActive( false );
    SpriteSoulStone_BigSpSize .SetActive( false );
    SpriteEssence_e   .SetActive( false );
    SpriteEssence_e_BigSpSize .SetActive( false );
    SpriteEssence_n   .SetActive( false );
    SpriteEssence_n_BigSpSize .SetActive( false );
    SpriteEssence_i   .SetActive( false );
    SpriteEssence_i_BigSpSize .SetActive( false );
    SpriteEssence_f   .SetActive( false );
    SpriteEssence_f_BigSpSize .SetActive( false );
    SpriteStrengthen_w.SetActive( false );
    SpriteStrengthen_w_BigSpSize.SetActive( false );
    SpriteStrengthen_e.SetActive( false );
    SpriteStrengthen_e_BigSpSize.SetActive( false );
    SpriteStrengthen_acc.SetActive( false );
    SpriteStrengthen_acc_BigSpSize.SetActive( false );
    Sprite_Change_NickName.SetActive( false );
    Sprite_Change_NickName_BigSpSize.SetActive( false );
    Sprite_State_Reset.SetActive( false );
    Sprite_State_Reset_BigSpSize.SetActive( false );
    Sprite_Fragment_dimension.SetActive( false );
    Sprite_Fragment_dimension_BigSpSize.SetActive( false );
    Sprite_Fragment_weapon.SetActive( false );
    Sprite_Fragment_weapon_BigSpSize.SetActive( false );
    Sprite_Fragment_magicweapon.SetActive( false );
    Sprite_Fragment_magicweapon_BigSpSize.SetActive( false );
    Sprite_Fragment_helmet.SetActive( false );
    Sprite_Fragment_helmet_BigSpSize.SetActive( false );
    Sprite_Fragment_armor.SetActive( false );
    Sprite_Fragment_armor_BigSpSize.SetActive( false );
    Sprite_Fragment_gloves.SetActive( false );
    Sprite_Fragment_gloves_BigSpSize.SetActive( false );
    Sprite_Fragment_cape.SetActive( false );
    Sprite_Fragment_cape_BigSpSize.SetActive( false );
    Sprite_Fragment_pants.SetActive( false );
    Sprite_Fragment_pants_BigSpSize.SetActive( false );
    Sprite_Fragment_boots.SetActive( false );
    Sprite_Fragment_boots_BigSpSize.SetActive( false );
    Sprite_Fragment_select.SetActive( false );
    Sprite_Fragment_select_BigSpSize.SetActive( false );
    Sprite_Fragment_lottery.SetActive( false );
    Sprite_Fragment_lottery_BigSpSize.SetActive( false );
    Sprite_Pig        .SetActive( false );
    Sprite_Pig_BigSpSize.SetActive( false );
    // The normal background is on by default. The large-layout block below swaps it for
    // SpriteBG_2.
    SpriteBG_1.SetActive( true );
    SpriteBG_2.SetActive( false );

    // The shown day comes from IndexToDay, not from iDay itself. The same result is compared with
    // the day list below, so the label and the layout always agree.
    Label_Day.text = AttendRewardManager.instance.IndexToDay( iDay ).ToString();
    bool bSpecialDay = false;
    // Day values 7, 14, 21 and 28 select the large layout. The same list appears again for the
    // check marker and in Coroutine_Today, so a change must be made in all three places. Example:
    // if IndexToDay(iDay) returns 14, the loop stops on the second entry with bSpecialDay set to
    // true. If it returns 13, the loop runs through all four entries and bSpecialDay stays false.
    var SpecialDay = new int[] { 7, 14, 21, 28 };
      foreach ( int specialDay in SpecialDay ) {
        if ( AttendRewardManager.instance.IndexToDay( iDay ) == specialDay ) {
          bSpecialDay = true;
          break;
        }
      }
    // The large layout swaps both backgrounds and both labels. From here on, each case writes to
    // Label when bSpecialDay is false and to Label_Amount_Big when it is true. The hidden label
    // keeps whatever text it had before.
    if ( bSpecialDay ) {
      SpriteBG_1.SetActive( false );
      SpriteBG_2.SetActive( true );
      Label.gameObject.SetActive( false );
      Label_Amount_Big. gameObject.SetActive( true );
    }

    // ItemInfo.type is cast to E_Type. A value with no case shows no icon and leaves the text of
    // both labels unchanged. Only the background, the day label and the markers reflect the call.
    switch( (AttachedItemJson.E_Type)ItemInfo.type ) {
    case AttachedItemJson.E_Type.Gold:
      if ( !bSpecialDay ) {
        SpriteCoin.gameObject.SetActive( true );
        // The format "{0:#,0}" groups thousands and always prints at least one digit, with the
        // locale text on a second line. Example: amount 12345 gives "12,345" and amount 0 gives
        // "0" under a culture that uses commas.
        Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Gold" ) );
      }
      else {
        SpriteCoin_BigSpSize.SetActive( true );
        Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Gold" ) );
      }
      break;
    case AttachedItemJson.E_Type.Gemstone:
      if ( !bSpecialDay ) {
        SpriteGem.gameObject.SetActive( true );
        Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Gem" ) );
      }
      else {
        SpriteGem_BigSpSize.SetActive( true );
        Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Gem" ) );
      }
      break;
    // For Point rewards, ItemInfo.index is read as an E_PointType value instead of a table key.
    case AttachedItemJson.E_Type.Point:
      if ( !bSpecialDay )
      {
        // In the normal layout, two switches run in turn. The first sets the text for every
        // handled point type, and the icon for Stamina, FriendShipPoint, HonorPoint,
        // RandEvolutionTicket and SoulStamp. The second sets the icon for the remaining types. An
        // index that matches no case leaves every icon hidden and Label's text unchanged.
        switch( (AttachedItemJson.E_PointType)ItemInfo.index ) {
        case AttachedItemJson.E_PointType.Stamina:
          SpriteStemina.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Stamana" ) );
          break;
        case AttachedItemJson.E_PointType.FriendShipPoint:
          SpriteFriendShip.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.FriendShip" ) );
          break;
        case AttachedItemJson.E_PointType.HonorPoint:
          SpriteHonor.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Honor" ) );
          break;
        case AttachedItemJson.E_PointType.RandEvolutionTicket:
          SpriteRandomEvolutionTicket.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.RandomEvolutionTicket" ) );
          break;
        case AttachedItemJson.E_PointType.SoulStamp:
          SpriteSoulStamp.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.SoulStamp" ) );
          break;
        case AttachedItemJson.E_PointType.Karma:
          // These point types use the name-first format "{0} {1:#,0} {2}": name, grouped amount
          // and the ForAmount text, separated by spaces. Example: amount 1500 gives "<Shop.Karma
          // text> 1,500 <Shop.Mail.ForAmount text>".
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Shop.Karma" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.PremiumLuckyBoxKey:
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Shop.PremiumLuckyBox.Key" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.SpiritStone:
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Shop.SoulStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemIcePoint:
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.IceEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemElectricPoint:
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.ElectricEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemEarthPoint:
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.EarthEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemFirePoint:
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.FireEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.DimensionStone:
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.DimensionStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        }
        // Sets the icons for the point types whose text line above sets no icon. The five types
        // that set their icon in the first switch have no case here.
        switch( (AttachedItemJson.E_PointType)ItemInfo.index ) {
        case AttachedItemJson.E_PointType.Karma:
          SpriteKarma.SetActive( true );
          break;
        case AttachedItemJson.E_PointType.PremiumLuckyBoxKey:
          SpriteLuckyBox_key.SetActive( true );
          break;
        case AttachedItemJson.E_PointType.SpiritStone:
          SpriteSoulStone.SetActive( true );
          break;
        case AttachedItemJson.E_PointType.elemIcePoint:
          SpriteEssence_i.SetActive( true );
          break;
        case AttachedItemJson.E_PointType.elemElectricPoint:
          SpriteEssence_e.SetActive( true );
          break;
        case AttachedItemJson.E_PointType.elemEarthPoint:
          SpriteEssence_n.SetActive( true );
          break;
        case AttachedItemJson.E_PointType.elemFirePoint:
          SpriteEssence_f.SetActive( true );
          break;
        case AttachedItemJson.E_PointType.DimensionStone:
          Sprite_Fragment_dimension.SetActive( true );
          break;
        }
      }
      else
      {
        // In the large layout, a single switch sets both the large icon and Label_Amount_Big for
        // each point type. It uses the same locale keys and formats as the two normal-layout
        // switches.
        switch( (AttachedItemJson.E_PointType)ItemInfo.index ) {
        case AttachedItemJson.E_PointType.Stamina:
          SpriteStemina_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Stamana" ) );
          break;
        case AttachedItemJson.E_PointType.FriendShipPoint:
          SpriteFriendShip_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.FriendShip" ) );
          break;
        case AttachedItemJson.E_PointType.HonorPoint:
          SpriteHonor_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.Honor" ) );
          break;
        case AttachedItemJson.E_PointType.RandEvolutionTicket:
          SpriteRandomEvolutionTicket_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.RandomEvolutionTicket" ) );
          break;
        case AttachedItemJson.E_PointType.SoulStamp:
          SpriteSoulStamp_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.SoulStamp" ) );
          break;
        case AttachedItemJson.E_PointType.Karma:
          SpriteKarma_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Shop.Karma" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.PremiumLuckyBoxKey:
          SpriteLuckyBox_Key_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Shop.PremiumLuckyBox.Key" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.SpiritStone:
          SpriteSoulStone_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Shop.SoulStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemIcePoint:
          SpriteEssence_i_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.IceEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemElectricPoint:
          SpriteEssence_e_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.ElectricEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemEarthPoint:
          SpriteEssence_n_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.EarthEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.elemFirePoint:
          SpriteEssence_f_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.FireEssence" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_PointType.DimensionStone:
          Sprite_Fragment_dimension_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.DimensionStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        }
      }
      break;
    // ItemInfo.index is read as E_PremiumLuckyBox. Only Normal, Rare and Unique are handled, and
    // any other value leaves the icons hidden and the text unchanged.
    case AttachedItemJson.E_Type.PreminumLuckyBox:
      if ( !bSpecialDay ) {
        switch( (AttachedItemJson.E_PremiumLuckyBox)ItemInfo.index ) {
        case AttachedItemJson.E_PremiumLuckyBox.Normal:
          SpriteLuckyBox_1.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.PremiumLuckyBox.Normal" ) );break;
        case AttachedItemJson.E_PremiumLuckyBox.Rare:
          SpriteLuckyBox_2.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.PremiumLuckyBox.Rare" ) );
          break;
        case AttachedItemJson.E_PremiumLuckyBox.Unique:
          SpriteLuckyBox_3.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.PremiumLuckyBox.Unique" ) );
          break;
        }
      }
      else
      {
        switch( (AttachedItemJson.E_PremiumLuckyBox)ItemInfo.index ) {
        case AttachedItemJson.E_PremiumLuckyBox.Normal:
          // Each large lucky box icon is shown together with the shared backdrop
          // SpriteLuckyBox_Bg_BigSize. The normal layout uses the box icon alone.
          SpriteLuckyBox_Bg_BigSize.SetActive( true );
          SpriteLuckyBox_1_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.PremiumLuckyBox.Normal" ) );break;
        case AttachedItemJson.E_PremiumLuckyBox.Rare:
          SpriteLuckyBox_Bg_BigSize.SetActive( true );
          SpriteLuckyBox_2_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.PremiumLuckyBox.Rare" ) );
          break;
        case AttachedItemJson.E_PremiumLuckyBox.Unique:
          SpriteLuckyBox_Bg_BigSize.SetActive( true );
          SpriteLuckyBox_3_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.PremiumLuckyBox.Unique" ) );
          break;
        }
      }
      break;
    case AttachedItemJson.E_Type.RuneGacha: {
      bool bSpecialGrade = false;
      // An index in this list selects the gold rune icons instead of the plain ones. The order
      // does not matter, because the loop only tests membership. Example: index 21 shows gold
      // icons and index 24 shows plain ones.
      var SpecialGrade = new int[] { 23, 22, 21, 20, 28 };
        foreach ( int ruleGrade in SpecialGrade ) {
          if ( ruleGrade == ItemInfo.index ) {
            bSpecialGrade = true;
            break;
          }
        }

      string name = string.Empty;
      // The locale key is built from the index: index 5 looks up "Mail.Gacha.Rune.5". If that key
      // exists and amount is above 1, the count goes on its own line before the name, so amount 3
      // gives "3\n<name>" and amount 1 gives the name alone. A missing key falls back to
      // "Mail.Gacha.Rune.0", shown without a count.
      if ( LocaleString.Has( "Mail.Gacha.Rune." + ItemInfo.index ) )
      {
        name = LocaleString.Find( "Mail.Gacha.Rune." + ItemInfo.index );
        if ( 1 < ItemInfo.amount ) {
          name = ItemInfo.amount.ToString() + "\n" + name;
        }
      }
      else
        name = LocaleString.Find( "Mail.Gacha.Rune.0" );
      if ( !bSpecialDay ) {
        if ( bSpecialGrade ) {
          SpriteGoldRuneMiniSize.SetActive( true );
        }
        else {
          SpriteRuneMiniSize.SetActive( true );
        }
        Label.text = name;
      }
      else
      {
        // The large branch sets the second background and Label_Amount_Big itself, then picks the
        // gold or plain large rune icon by the same grade test.
        SpriteBG_1.SetActive( false );
        SpriteBG_2.SetActive( true );
        Label.      gameObject.SetActive( false );
        Label_Amount_Big. gameObject.SetActive( true );

        if ( bSpecialGrade ) {
          SpriteGoldRune.SetActive( true );
        }
        else {
          SpriteRune.SetActive( true );
        }
        Label_Amount_Big.text = name;
      }
      break;
    }
    case AttachedItemJson.E_Type.RuneIndex: {
      bool bSpecialGrade = false;
      // RuneIndex uses the same grade list and icon rules as RuneGacha. Only the source of the
      // name differs.
      var SpecialGrade = new int[] { 23, 22, 21, 20, 28 };
        foreach ( int ruleGrade in SpecialGrade ) {
          if ( ruleGrade == ItemInfo.index ) {
            bSpecialGrade = true;
            break;
          }
        }

      var name = string.Empty;
      // The name comes from the Table_Rune_Info record keyed by ItemInfo.index, not from the
      // locale table. If no record is found, or the result is not a Record_Rune_Info, the as cast
      // yields null. The name then stays string.Empty, so the label is cleared even when amount is
      // above 1.
      var info = GameKernel.GameDatabase.FindRecord( "Table_Rune_Info", ItemInfo.index ) as Record_Rune_Info;
      if ( null != info ) {
        name = info.Name;
        if ( 1 < ItemInfo.amount ) {
          name = ItemInfo.amount.ToString() + "\n" + name;
        }
      }

      if ( !bSpecialDay ) {
        if ( bSpecialGrade ) {
          SpriteGoldRuneMiniSize.SetActive( true );
        }
        else {
          SpriteRuneMiniSize.SetActive( true );
        }
        Label.text = name;
      }
      else
      {
        SpriteBG_1.SetActive( false );
        SpriteBG_2.SetActive( true );
        Label.      gameObject.SetActive( false );
        Label_Amount_Big. gameObject.SetActive( true );

        if ( bSpecialGrade ) {
          SpriteGoldRune.SetActive( true );
        }
        else {
          SpriteRune.SetActive( true );
        }
        Label_Amount_Big.text = name;
      }
      break;
    }
    case AttachedItemJson.E_Type.RunePackage: {
      bool bSpecialGrade = false;
      // Package indices 403, 404, 405, 406 and 407 select the gold select icons. Every other index
      // selects the plain select icons.
      var SpecialGrade = new int[] { 403, 404, 405, 406, 407 };
        foreach ( int ruleGrade in SpecialGrade ) {
          if ( ruleGrade == ItemInfo.index ) {
            bSpecialGrade = true;
            break;
          }
        }

      string name = string.Empty;
      // Uses the same text rule as RuneGacha with the prefix "Mail.Package.Rune.". A missing key
      // falls back to "Mail.Package.Rune.0", shown without a count.
      if ( LocaleString.Has( "Mail.Package.Rune." + ItemInfo.index ) )
      {
        name = LocaleString.Find( "Mail.Package.Rune." + ItemInfo.index );
        if ( 1 < ItemInfo.amount ) {
          name = ItemInfo.amount.ToString() + "\n" + name;
        }
      }
      else
        name = LocaleString.Find( "Mail.Package.Rune.0" );
      if ( !bSpecialDay ) {
        if ( bSpecialGrade ) {
          SpriteGoldRuneSelectMiniSize.SetActive( true );
        }
        else {
          SpriteRuneSelectMiniSize.SetActive( true );
        }
        Label.text = name;
      }
      else
      {
        SpriteBG_1.SetActive( false );
        SpriteBG_2.SetActive( true );
        Label.      gameObject.SetActive( false );
        Label_Amount_Big. gameObject.SetActive( true );

        if ( bSpecialGrade ) {
          SpriteGoldRuneSelect.SetActive( true );
        }
        else {
          SpriteRuneSelect.SetActive( true );
        }
        Label_Amount_Big.text = name;
      }
      break;
    }
    case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel: {
      // The index is compared with 801 first, so 801 shows the transcend material icon even though
      // the pig list is checked next. Otherwise 8, 7, 501, 520 or 521 show the pig icon, and every
      // other index shows the random hero icon. The large branch applies the same three-way choice
      // to the large icons.
      int indexMaxLeveHero = 801;

      string name = string.Empty;
      // The text comes from keys under "Mail.Gacha.HeroMax.", with "Mail.Gacha.HeroMax.0" as the
      // fallback. The count rule is the same as for runes: amount 2 gives "2\n<name>".
      if ( LocaleString.Has( "Mail.Gacha.HeroMax." + ItemInfo.index ) )
      {
        name = LocaleString.Find( "Mail.Gacha.HeroMax." + ItemInfo.index );
        if ( 1 < ItemInfo.amount ) {
          name = ItemInfo.amount.ToString() + "\n" + name;
        }
      }
      else
        name = LocaleString.Find( "Mail.Gacha.HeroMax.0" );
      if ( !bSpecialDay ) {
        if ( ItemInfo.index == indexMaxLeveHero ) {
          SpriteTranscendMaterialRandomMiniSize.SetActive( true );
        } else if ( ItemInfo.index == 8 || ItemInfo.index == 7 || ItemInfo.index == 501 || ItemInfo.index == 520 || ItemInfo.index == 521 ) {
          Sprite_Pig.SetActive( true );
        } else {
          SpriteHeroRandomMiniSize.SetActive( true );
        }
        Label.      text = name;
      }
      else
      {
        SpriteBG_1.SetActive( false );
        SpriteBG_2.SetActive( true );
        Label.      gameObject.SetActive( false );
        Label_Amount_Big. gameObject.SetActive( true );

        if ( ItemInfo.index == indexMaxLeveHero ) {
          SpriteTranscendMaterial.SetActive( true );
        } else if ( ItemInfo.index == 8 || ItemInfo.index == 7 || ItemInfo.index == 501 || ItemInfo.index == 520 || ItemInfo.index == 521 ) {
          Sprite_Pig_BigSpSize.SetActive( true );
        } else {
          SpriteHero.SetActive( true );
        }
        Label_Amount_Big.text = name;
      }
      break;
    }
    case AttachedItemJson.E_Type.HeroGachaIndex: {
      // HeroGachaIndex tests only for 801 and has no pig branch, so index 8 shows the random hero
      // icon here.
      int MaxLevelHeroIndex = 801;

      var name = string.Empty;
      // The text keys use the "Mail.Gacha.Hero." prefix, which HeroGachaGrade also uses. Both fall
      // back to "Mail.Gacha.Hero.0".
      if ( LocaleString.Has( "Mail.Gacha.Hero." + ItemInfo.index ) )
      {
        name = LocaleString.Find( "Mail.Gacha.Hero." + ItemInfo.index );
        if ( 1 < ItemInfo.amount ) {
          name = ItemInfo.amount.ToString() + "\n" + name;
        }
      }
      else
        name = LocaleString.Find( "Mail.Gacha.Hero.0" );
      if ( !bSpecialDay ) {
        if ( ItemInfo.index == MaxLevelHeroIndex ) {
          SpriteTranscendMaterialRandomMiniSize.SetActive( true );
        }
        else {
          SpriteHeroRandomMiniSize.SetActive( true );
        }
        Label.text =name;
      }
      else
      {
        SpriteBG_1.SetActive( false );
        SpriteBG_2.SetActive( true );
        Label.      gameObject.SetActive( false );
        Label_Amount_Big. gameObject.SetActive( true );

        if ( ItemInfo.index == MaxLevelHeroIndex ) {
          SpriteTranscendMaterial.SetActive( true );
        }
        else {
          SpriteHero.SetActive( true );
        }
        Label_Amount_Big.text = name;
      }
      break;
    }
    case AttachedItemJson.E_Type.HeroGachaGrade: {
      // Uses the icon rules of HeroGachaGradeMaxLevel and the text keys of HeroGachaIndex.
      // Example: index 520 with amount 2 shows the pig icon and "2\n" followed by the text of
      // "Mail.Gacha.Hero.520", if that key exists.
      int indexMaxLeveHero = 801;

      var name = string.Empty;
      if ( LocaleString.Has( "Mail.Gacha.Hero." + ItemInfo.index ) )
      {
        name = LocaleString.Find( "Mail.Gacha.Hero." + ItemInfo.index );
        if ( 1 < ItemInfo.amount ) {
          name = ItemInfo.amount.ToString() + "\n" + name;
        }
      }
      else
        name = LocaleString.Find( "Mail.Gacha.Hero.0" );
      if ( !bSpecialDay ) {
        if ( ItemInfo.index == indexMaxLeveHero ) {
          SpriteTranscendMaterialRandomMiniSize.SetActive( true );
        } else if ( ItemInfo.index == 8 || ItemInfo.index == 7 || ItemInfo.index == 501 || ItemInfo.index == 520 || ItemInfo.index == 521 ) {
          Sprite_Pig.SetActive( true );
        } else {
          SpriteHeroRandomMiniSize.SetActive( true );
        }
        Label.text = name;
      }
      else
      {
        SpriteBG_1.SetActive( false );
        SpriteBG_2.SetActive( true );
        Label.      gameObject.SetActive( false );
        Label_Amount_Big. gameObject.SetActive( true );

        if ( ItemInfo.index == indexMaxLeveHero ) {
          SpriteTranscendMaterial.SetActive( true );
        } else if ( ItemInfo.index == 8 || ItemInfo.index == 7 || ItemInfo.index == 501 || ItemInfo.index == 520 || ItemInfo.index == 521 ) {
          Sprite_Pig_BigSpSize.SetActive( true );
        } else {
          SpriteHero.SetActive( true );
        }
        Label_Amount_Big.text = name;
      }
      break;
    }
    case AttachedItemJson.E_Type.HeroPackage: {
        // HeroPackage compares the index with 8000 and uses the select icon variants. Index 801
        // therefore shows the hero select icon here, and there is no pig branch.
        int indexMaxLeveHero = 8000;

      var name = string.Empty;
      // The text keys use the "Mail.Package.Hero." prefix, with "Mail.Package.Hero.0" as the
      // fallback. The count goes before the name as in the other hero cases.
      if ( LocaleString.Has( "Mail.Package.Hero." + ItemInfo.index ) )
      {
        name = LocaleString.Find( "Mail.Package.Hero." + ItemInfo.index );
        if ( 1 < ItemInfo.amount ) {
          name = ItemInfo.amount.ToString() + "\n" + name;
        }
      }
      else
        name = LocaleString.Find( "Mail.Package.Hero.0" );
      if ( !bSpecialDay ) {
        if ( ItemInfo.index == indexMaxLeveHero ) {
          SpriteTranscendMaterialSelectMiniSize.SetActive( true );
        }
        else {
          SpriteHeroSelectMiniSize.SetActive( true );
        }
        Label.text = name;
      }
      else
      {
        SpriteBG_1.SetActive( false );
        SpriteBG_2.SetActive( true );
        Label.      gameObject.SetActive( false );
        Label_Amount_Big. gameObject.SetActive( true );

        if ( ItemInfo.index == indexMaxLeveHero ) {
          SpriteTranscendMaterialSelect.SetActive( true );
        }
        else {
          SpriteHeroSelect.SetActive( true );
        }
        Label_Amount_Big.text = name;
      }
      break;
    }
    // Stamina potions reuse the stamina point icon pair but read their text from
    // "Lobby.AttendReward.StamanaPotion".
    case AttachedItemJson.E_Type.StaminaPotion:
      if ( !bSpecialDay ) {
        SpriteStemina.gameObject.SetActive( true );
        Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.StamanaPotion" ) );
      }
      else {
        SpriteStemina_BigSpSize.SetActive( true );
        Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.StamanaPotion" ) );
      }
      break;
    case AttachedItemJson.E_Type.ExpPotion:
      if ( !bSpecialDay ) {
        SpriteExpPotion.gameObject.SetActive( true );
        Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.ExpPotion" ) );
      }
      else {
        SpriteExpPotion_BigSpSize.SetActive( true );
        Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.ExpPotion" ) );
      }
      break;
    case AttachedItemJson.E_Type.GoldPotion:
      if ( !bSpecialDay ) {
        SpriteGoldPotion.gameObject.SetActive( true );
        Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.GoldPotion" ) );
      }
      else {
        SpriteGoldPotion_BigSpSize.SetActive( true );
        Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.GoldPotion" ) );
      }
      break;
    case AttachedItemJson.E_Type.Clan:
      if ( !bSpecialDay ) {
        // ItemInfo.index is read as E_GuildType. Only GuildPoint and LoyaltyPoint are handled; any
        // other value leaves the icons hidden and the text unchanged.
        switch( (AttachedItemJson.E_GuildType)ItemInfo.index ) {
        case AttachedItemJson.E_GuildType.GuildPoint:
          SpriteGuildPt.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.GuildPt" ) );break;
        case AttachedItemJson.E_GuildType.LoyaltyPoint:
          SpriteLoyaltyPt.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.LoyaltyPt" ) );
          break;
        }
      }
      else
      {
        switch( (AttachedItemJson.E_GuildType)ItemInfo.index ) {
        case AttachedItemJson.E_GuildType.GuildPoint:
          SpriteGuildPt_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.GuildPt" ) );
          break;
        case AttachedItemJson.E_GuildType.LoyaltyPoint:
          SpriteLoyaltyPt_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Lobby.AttendReward.LoyaltyPt" ) );
          break;
        }
      }
      break;
    case AttachedItemJson.E_Type.Nickname:
      // The nickname text starts as the locale string. The count is appended only when amount is
      // above 1, with a space before the number and none before the ForAmount text. Example:
      // amount 3 gives "<Shop.NickNameChange text> 3<Shop.Mail.ForAmount text>", while amount 1
      // gives the locale string alone.
      var NickNameStr = string.Empty;
      NickNameStr = LocaleString.Find( "Shop.NickNameChange" );
      if (!bSpecialDay) {
        Sprite_Change_NickName.SetActive( true );
        if ( 1 < ItemInfo.amount ) {
          NickNameStr = NickNameStr + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
        }
        Label.text = NickNameStr;
      }
      else
      {
        Sprite_Change_NickName_BigSpSize.SetActive( true );
        if ( 1 < ItemInfo.amount ) {
          NickNameStr = NickNameStr + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
        }
        Label_Amount_Big.text = NickNameStr;
      }
      break;
    case AttachedItemJson.E_Type.UserPointReset:
      // Follows the same text rule as Nickname, built from the "Shop.UserLvExtensionResetTicket"
      // string.
      var PointResetStr = string.Empty;
      PointResetStr = LocaleString.Find( "Shop.UserLvExtensionResetTicket" );
      if (!bSpecialDay) {
        Sprite_State_Reset.SetActive( true );
        if ( 1 < ItemInfo.amount ) {
          PointResetStr = PointResetStr + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
        }
        Label.text = PointResetStr;
      }
      else
      {
        Sprite_State_Reset_BigSpSize.SetActive( true );
        if ( 1 < ItemInfo.amount ) {
          PointResetStr = PointResetStr + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
        }
        Label_Amount_Big.text = PointResetStr;
      }
      break;
    case AttachedItemJson.E_Type.CharacterStatusUp:
      if ( !bSpecialDay ) {
        SpriteCharacterStatusUp.gameObject.SetActive( true );
        // The locale string is itself the format. {0} receives (index - 5010) * 10 and {1}
        // receives amount. Example: index 5013 with amount 2 passes 30 and 2. Values the text does
        // not reference are ignored, but a placeholder above {1} makes string.Format throw a
        // FormatException.
        Label.text = string.Format( LocaleString.Find( "Shop.Function.Buff.CharacterStatusUpTime.Msg" ), ( ItemInfo.index - 5010 ) * 10, ItemInfo.amount );
      }
      else {
        SpriteCharacterStatusUp_BigSpSize.SetActive( true );
        Label_Amount_Big.text = string.Format( LocaleString.Find( "Shop.Function.Buff.CharacterStatusUpTime.Msg" ), ( ItemInfo.index - 5010 ) * 10, ItemInfo.amount );
      }
      break;
    case AttachedItemJson.E_Type.GrowthPocket:
      if ( !bSpecialDay )
      {
        // ItemInfo.index is read as E_GrowthPocket, and each of the six values has its own icon
        // pair and locale key.
        switch( (AttachedItemJson.E_GrowthPocket)ItemInfo.index ) {
        case AttachedItemJson.E_GrowthPocket.Crystal:
          SpriteGrowthPocketCrystal.gameObject.SetActive( true );
          // Crystal and BigCrystal append, after a space, the string that TimeHelper.ConvertPeriod
          // builds from amount, instead of a grouped count. Normal, Rare, Unique and Highest use
          // the count-then-name format.
          Label.text = LocaleString.Find( "Shop.GrowthCrystal" ) + " " + TimeHelper.ConvertPeriod( ItemInfo.amount );break;
        case AttachedItemJson.E_GrowthPocket.BigCrystal:
          SpriteGrowthPocketBigCrystal.gameObject.SetActive( true );
          Label.text = LocaleString.Find( "Shop.BigGrowthCrystal" ) + " " + TimeHelper.ConvertPeriod( ItemInfo.amount );
          break;
        case AttachedItemJson.E_GrowthPocket.Normal:
          SpriteGrowthPocketNormal.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthNormal" ) );
          break;
        case AttachedItemJson.E_GrowthPocket.Rare:
          SpriteGrowthPocketRare.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthRare" ) );
          break;
        case AttachedItemJson.E_GrowthPocket.Unique:
          SpriteGrowthPocketUnique.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthUnique" ) );
          break;
        case AttachedItemJson.E_GrowthPocket.Highest:
          SpriteGrowthPocketHighest.gameObject.SetActive( true );
          Label.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthHighest" ) );
          break;
        }
      }
      else
      {
        switch( (AttachedItemJson.E_GrowthPocket)ItemInfo.index ) {
        case AttachedItemJson.E_GrowthPocket.Crystal:
          SpriteGrowthPocketCrystal_BigSpSize.SetActive( true );
          Label_Amount_Big.text = LocaleString.Find( "Shop.GrowthCrystal" ) + " " + TimeHelper.ConvertPeriod( ItemInfo.amount );
          break;
        case AttachedItemJson.E_GrowthPocket.BigCrystal:
          SpriteGrowthPocketBigCrystal_BigSpSize.SetActive( true );
          Label_Amount_Big.text = LocaleString.Find( "Shop.BigGrowthCrystal" ) + " " + TimeHelper.ConvertPeriod( ItemInfo.amount );
          break;
        case AttachedItemJson.E_GrowthPocket.Normal:
          SpriteGrowthPocketNormal_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthNormal" ) );break;
        case AttachedItemJson.E_GrowthPocket.Rare:
          SpriteGrowthPocketRare_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthRare" ) );
          break;
        case AttachedItemJson.E_GrowthPocket.Unique:
          SpriteGrowthPocketUnique_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthUnique" ) );
          break;
        case AttachedItemJson.E_GrowthPocket.Highest:
          SpriteGrowthPocketHighest_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find( "Shop.GrowthHighest" ) );
          break;
        }
      }
      break;
    // The equip gacha text puts the count after the name, with no space before the ForAmount text.
    // Example: index 4 with amount 2 and an existing "Mail.Gacha.EquipItem.4" key gives "<text>
    // 2<Shop.Mail.ForAmount text>". A missing key falls back to "Mail.Gacha.EquipItem.0", shown
    // without a count.
    case AttachedItemJson.E_Type.ItemGachaGrade:
      if ( !bSpecialDay ) {
        SpriteEquipItemGrade.SetActive( true );
        string name = string.Empty;
        if ( LocaleString.Has( "Mail.Gacha.EquipItem." + ItemInfo.index ) )
        {
          name = LocaleString.Find( "Mail.Gacha.EquipItem." + ItemInfo.index );
          if ( 1 < ItemInfo.amount ) {
            name = name + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
          }
        }
        else
          name =  LocaleString.Find( "Mail.Gacha.EquipItem.0" );
        Label.text = name;
      }
      else
      {
        SpriteEquipItem_BigSpSize.SetActive( true );
        string name = string.Empty;
        if ( LocaleString.Has( "Mail.Gacha.EquipItem." + ItemInfo.index ) )
        {
          name = LocaleString.Find( "Mail.Gacha.EquipItem." + ItemInfo.index );
          if ( 1 < ItemInfo.amount ) {
            name = name + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
          }
        }
        else
          name =  LocaleString.Find( "Mail.Gacha.EquipItem.0" );
        Label_Amount_Big.text = name;
      }
      break;
    // ItemGachaIndex uses the same keys, text rule and large icon as ItemGachaGrade. Only the
    // normal-layout icon differs.
    case AttachedItemJson.E_Type.ItemGachaIndex:
      if ( !bSpecialDay ) {
        SpriteEquipItemIndex.SetActive( true );
        var name = string.Empty;
        if ( LocaleString.Has( "Mail.Gacha.EquipItem." + ItemInfo.index ) )
        {
          name = LocaleString.Find( "Mail.Gacha.EquipItem." + ItemInfo.index );
          if ( 1 < ItemInfo.amount ) {
            name = name + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
          }
        }
        else
          name =  LocaleString.Find( "Mail.Gacha.EquipItem.0" );
        Label.text = name;
      }
      else
      {
        SpriteEquipItem_BigSpSize.SetActive( true );
        var name = string.Empty;
        if ( LocaleString.Has( "Mail.Gacha.EquipItem." + ItemInfo.index ) )
        {
          name = LocaleString.Find( "Mail.Gacha.EquipItem." + ItemInfo.index );
          if ( 1 < ItemInfo.amount ) {
            name = name + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
          }
        }
        else
          name =  LocaleString.Find( "Mail.Gacha.EquipItem.0" );
        Label_Amount_Big.text = name;
      }
      break;
    // Same text rule as the equip gacha cases, under the "Mail.Package.EquipItem." prefix with
    // "Mail.Package.EquipItem.0" as the fallback. Each layout has its own package icon.
    case AttachedItemJson.E_Type.ItemPackage:
      if ( !bSpecialDay ) {
        SpriteEquipItemPackage.SetActive( true );
        string name = string.Empty;
        if ( LocaleString.Has( "Mail.Package.EquipItem." + ItemInfo.index ) )
        {
          name = LocaleString.Find( "Mail.Package.EquipItem." + ItemInfo.index );
          if ( 1 < ItemInfo.amount ) {
            name = name + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
          }
        }
        else
          name =  LocaleString.Find( "Mail.Package.EquipItem.0" );
        Label.text = name;
      }
      else
      {
        SpriteEquipItemPackage_BigSpSize.SetActive( true );
        var name = string.Empty;
        if ( LocaleString.Has( "Mail.Package.EquipItem." + ItemInfo.index ) )
        {
          name = LocaleString.Find( "Mail.Package.EquipItem." + ItemInfo.index );
          if ( 1 < ItemInfo.amount ) {
            name = name + " " + ItemInfo.amount.ToString() + LocaleString.Find( "Shop.Mail.ForAmount" );
          }
        }
        else
          name =  LocaleString.Find( "Mail.Package.EquipItem.0" );
        Label_Amount_Big.text = name;
      }
      break;
    case AttachedItemJson.E_Type.EnchantStone:
      if ( !bSpecialDay ) {
        // ItemInfo.index is read as E_EnchantStone. The three stones use the name-first format,
        // for example "<Common.WeaponStone text> 1,000 <Shop.Mail.ForAmount text>" for amount
        // 1000. An unmatched value leaves the icons hidden.
        switch( (AttachedItemJson.E_EnchantStone)ItemInfo.index ) {
        case AttachedItemJson.E_EnchantStone.Weapon:
          SpriteStrengthen_w.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.WeaponStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_EnchantStone.Aromr:
          SpriteStrengthen_e.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.ArmorStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_EnchantStone.Accessory:
          SpriteStrengthen_acc.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.AccStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        }
      }
      else
      {
        switch( (AttachedItemJson.E_EnchantStone)ItemInfo.index ) {
        case AttachedItemJson.E_EnchantStone.Weapon:
          SpriteStrengthen_w_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.WeaponStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_EnchantStone.Aromr:
          SpriteStrengthen_e_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.ArmorStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_EnchantStone.Accessory:
          SpriteStrengthen_acc_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.AccStone" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        }
      }
      break;
    case AttachedItemJson.E_Type.ItemFragment:
      if ( !bSpecialDay )
      {
        // ItemInfo.index is read as E_ItemFragment. Each of the eight handled slots has its own
        // locale name and icon pair, and the text uses the name-first format of the point types.
        switch( (AttachedItemJson.E_ItemFragment)ItemInfo.index ) {
        case AttachedItemJson.E_ItemFragment.AttackType:
          Sprite_Fragment_weapon.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.WeaponPiece_AttackType" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.MagicType:
          Sprite_Fragment_magicweapon.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.WeaponPiece_MagicType" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Armor:
          Sprite_Fragment_armor.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.BodyPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Helmet:
          Sprite_Fragment_helmet.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.HeadPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Boots:
          Sprite_Fragment_boots.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.ShoesPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Gloves:
          Sprite_Fragment_gloves.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.GlovesPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Pants:
          Sprite_Fragment_pants.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.PantsPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Cape:
          Sprite_Fragment_cape.SetActive( true );
          Label.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.CapePiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        }
      }
      else
      {
        switch( (AttachedItemJson.E_ItemFragment)ItemInfo.index ) {
        case AttachedItemJson.E_ItemFragment.AttackType:
          Sprite_Fragment_weapon_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.WeaponPiece_AttackType" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.MagicType:
          Sprite_Fragment_magicweapon_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.WeaponPiece_MagicType" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Armor:
          Sprite_Fragment_armor_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.BodyPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Helmet:
          Sprite_Fragment_helmet_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.HeadPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Boots:
          Sprite_Fragment_boots_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.ShoesPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Gloves:
          Sprite_Fragment_gloves_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.GlovesPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Pants:
          Sprite_Fragment_pants_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.PantsPiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        case AttachedItemJson.E_ItemFragment.Cape:
          Sprite_Fragment_cape_BigSpSize.SetActive( true );
          Label_Amount_Big.text = string.Format( "{0} {1:#,0} {2}", LocaleString.Find( "Common.CapePiece" ), ItemInfo.amount, LocaleString.Find( "Shop.Mail.ForAmount" ) );
          break;
        }
      }
      break;
    case AttachedItemJson.E_Type.ItemFragmentPackage:
      if ( !bSpecialDay ) {
        Sprite_Fragment_select.SetActive( true );
        string name = string.Empty;
        // The locale text for the index is used as a format string with amount as {0}, so the
        // count appears wherever the text places it. Example: a text containing "{0}" with amount
        // 5 shows 5 at that point. The fallback key ends in ".1" and is shown as is, without
        // amount.
        if ( LocaleString.Has( "Mail.Package.FragmentItem.Desc." + ItemInfo.index ) )
        {
          name = string.Format( LocaleString.Find( "Mail.Package.FragmentItem.Desc." + ItemInfo.index ), ItemInfo.amount );
        }
        else
          name =  LocaleString.Find( "Mail.Package.FragmentItem.1" );
        Label.text = name;
      }
      else
      {
        Sprite_Fragment_select_BigSpSize.SetActive( true );
        string name = string.Empty;
        if ( LocaleString.Has( "Mail.Package.FragmentItem.Desc." + ItemInfo.index ) )
        {
          name = string.Format( LocaleString.Find( "Mail.Package.FragmentItem.Desc." + ItemInfo.index ), ItemInfo.amount );
        }
        else
          name =  LocaleString.Find( "Mail.Package.FragmentItem.1" );
        Label_Amount_Big.text = name;
      }
      break;
    }

    // attendCount is read once for both marker tests. Cells with a lower iDay are marked as
    // passed, the cell equal to it is today, and later cells get neither marker.
    int attendCount = AttendRewardManager.instance.attendCount;
    // The same day list as the layout test, applied to the check marker. A passed cell on day 7,
    // 14, 21 or 28 shows CheckBig and hides Check; other passed cells keep Check.
    var gradeIndex = new int[] { 7, 14, 21, 28 };
    // Example: with attendCount 3, cells 0, 1 and 2 get a check, cell 3 starts Coroutine_Today,
    // and cells from 4 on get no marker. These markers are not switched off in the reset at the
    // top, so a marker switched on by an earlier call stays on.
    if ( iDay < attendCount ) {
      Check.SetActive( true );
        foreach ( int ruleGrade in gradeIndex ) {
          if ( AttendRewardManager.instance.IndexToDay( iDay ) == ruleGrade) {
            CheckBig.SetActive( true );
            Check.SetActive( false );
            break;
          }
        }
    }
    if ( iDay == attendCount ) {
      // This depends on the activation at the top of UpdateInfo, because coroutines do not start
      // on an inactive object. Each call on the today cell starts another coroutine instance.
      StartCoroutine( Coroutine_Today() );
    }
  }
  /// <summary>
  /// Reveals the today marker once the login event panel is ready. It polls the panel's
  /// showFinished flag at the end of each frame, recomputes the day from attendCount, and then
  /// shows either the normal or the large marker and stamp and plays the marker's alpha tween
  /// forward. Unity stops the coroutine if this object is deactivated or destroyed while it waits.
  /// </summary>
  IEnumerator Coroutine_Today()
  {
    // PanelRoot.Get is called again on every loop, so the panel is looked up afresh each frame
    // rather than cached.
    while ( !PanelRoot.Get<UIPanel_AttendRewardLoginEvent>().showFinished ) {
      yield return new WaitForEndOfFrame();
    }

    // The day comes from attendCount, not from iDay. The two are equal when UpdateInfo starts this
    // coroutine, so the choice matches the cell's layout unless attendCount changes during the
    // wait.
    int toDay = AttendRewardManager.instance.IndexToDay( AttendRewardManager.instance.attendCount );
    // The same day values as the layout test in UpdateInfo. Day 21, for example, selects TodayBig
    // and TodayStampBig.
    int[] SpecialDay = new int[] { 7, 14, 21, 28 };
    bool bSpecialDay = false;
    foreach ( int specialDay in SpecialDay ) {
      if ( toDay == specialDay ) {
        bSpecialDay = true;
        break;
      }
    }

    if ( bSpecialDay )
    {
      TodayBig.SetActive(true);
      TodayStampBig.SetActive(true);
      // Play(true) runs the TweenAlpha forward. TodayBig must carry that component, because
      // otherwise GetComponent returns null and the call throws. The stamp is shown without a
      // tween.
      TodayBig.GetComponent<TweenAlpha>().Play( true );
    }
    else
    {
      Today.SetActive( true );
      TodayStamp.SetActive( true );
      // The normal-layout marker gets the same treatment, and Today must carry a TweenAlpha for
      // the same reason.
      Today.GetComponent<TweenAlpha>().Play( true );
    }
  }
}
