/*
 * Each frame this recounts how many of the fourteen hero flags are set and derives isOne and isTwo
 * from that count. On the first frame where Fight_Start.isFight holds and at least two flags are
 * set, it latches isSkill and isButton and clears PK_HP_YH.isTimePK; nothing here ever resets
 * isSkill. From then on, any of the six isskill flags found false has its Skill value rerolled and
 * the flag set again, so a flag cleared elsewhere brings a fresh number on the next frame.
 */
using UnityEngine;

/// <summary>
/// The battle scene's director: counts the heroes standing in the fight, starts the fight once two
/// are there, and rolls the numbers the older controllers pick their skills from.
/// </summary>
public class Text : MonoBehaviour {
    public static int Counter { get; set; }
    public static bool isSkill { get; set; }
    public static bool isButton { get; set; }
    public static bool isOne { get; set; }
    public static bool isTwo { get; set; }

    public static float SkillThree { get; set; }
    public static float SkillFour { get; set; }
    public static float SkillFive { get; set; }
    public static float SkillSix { get; set; }
    public static float SkillSeven { get; set; }
    public static float SkillEight { get; set; }

    public static bool isskill03 { get; set; }
    public static bool isskill04 { get; set; }
    public static bool isskill05 { get; set; }
    public static bool isskill06 { get; set; }
    public static bool isskill07 { get; set; }
    public static bool isskill08 { get; set; }

    void Update () {
        // 站在战斗里的英雄个数
        bool[] heroes = {
            New_YanFight.isYan, Ontrigger.isHai, New_QuanFight.isQuan, New_FanFight.isJian,
            New_QingFight.isQing, New_YingWuF.isYingWu, New_KeF.isKe, New_XiangF.isXiang,
            Quan_Control_YH.isQuan, Jian_Control_YH.isJian, Qing_Control_YH.isQing,
            YingWU_Contral_YH.isWu, Ke_Control_YH.isKe, Xiang_Control_YH.isXiang
        };
        // Counter is rebuilt from zero each frame, so it follows heroes leaving the fight as well
        // as arriving; without the reset it would grow every frame.
        Counter = 0;
        foreach (bool hero in heroes)
        {
            if (hero)
            {
                Counter++;
            }
        }
        isOne = Counter >= 1;
        isTwo = Counter >= 2;

        // 两个英雄才开战，只开一次
        if (Fight_Start.isFight && isTwo && !isSkill)
        {
            // The guard on isSkill makes this block run once per session, because these statics
            // are never cleared here and survive level loads.
            isSkill = true;
            isButton = true;
            PK_HP_YH.isTimePK = false;
        }

        // 用掉的数字重新随机
        if (isSkill)
        {
            // The six bands are ten units wide and meet only at their ends: SkillThree falls in
            // 20..30, SkillFour in 30..40, and so on up to SkillEight in 70..80.
            if (!isskill03) { SkillThree = Random.Range(20f, 30f); isskill03 = true; }
            if (!isskill04) { SkillFour = Random.Range(30f, 40f); isskill04 = true; }
            if (!isskill05) { SkillFive = Random.Range(40f, 50f); isskill05 = true; }
            if (!isskill06) { SkillSix = Random.Range(50f, 60f); isskill06 = true; }
            if (!isskill07) { SkillSeven = Random.Range(60f, 70f); isskill07 = true; }
            if (!isskill08) { SkillEight = Random.Range(70f, 80f); isskill08 = true; }
        }
    }
}
