/*
 * Holds one hero's stat and cost tables from File/Hero together with mutable progress fields. The
 * derived properties index those tables by the current levels: base stats by hero level (1 to 25),
 * bonuses by attribute level (1 to 10), and costs by either. Final values are base plus bonus.
 * "Next" values and costs drop to 0 once the cap is reached.
 */
using UnityEngine;

/// <summary>
/// 英雄信息类
/// </summary>
public class HeroInfo {
    #region 静态信息数据
    public int id;
    public string name;
    public string talentDes;
    public string skillDes;
    /// <summary>
    /// 是否被拥有(0:未解锁，1:解锁)
    /// </summary>
    public byte isOwn;
    /// <summary>
    /// 等级(1-25)
    /// </summary>
    public byte level;
    /// <summary>
    /// 血量属性等级(1-10)
    /// </summary>
    public byte hpLevel;
    /// <summary>
    /// 攻击力属性等级(1-10)
    /// </summary>
    public byte atkLevel;
    /// <summary>
    /// 分数属性等级(1-10)
    /// </summary>
    public byte scoreLevel;

    /// <summary>
    /// Read at index level and level+1, up to 25, so each table needs at least 26 entries. skillArr
    /// is the exception: it is read at level/5 and needs six entries.
    /// </summary>
    private int[] hpArr;
    private int[] mpArr;
    private int[] atkArr;
    private int[] scoreArr;
    private int[] skillArr;

    /// <summary>
    /// Bonus tables are read at attribute levels up to 10 and need at least 11 entries. levelCast
    /// is read up to index 24 and plusLevCast up to index 9.
    /// </summary>
    private int[] plusHPArr;
    private int[] plusATKArr;
    private int[] plusScoreArr;
    private int[] levelCast;
    private int[] plusLevCast;
    #endregion

    #region 基础参数数据
    public int maxHP;
    public int mpRate;
    public int maxATK;
    public int maxScorePlus;
    #endregion
    public HeroInfo(int id, string name, string talentDes, string skillDes,
        int maxHP, int maxATK, int maxScorePlus, int mpRate, 
        int[] hpArr, int[] mpArr, int[] atkArr, int[] scorePlusArr, int[] skillArr,
        int[] plusHPArr, int[] plusATKArr, int[] plusScoreArr, int[] levelCast, int[] plusLevCast)
    {
        this.id = id;
        this.name = name;
        this.talentDes = talentDes;
        this.skillDes = skillDes;
        this.maxHP = maxHP;
        this.maxATK = maxATK;
        this.maxScorePlus = maxScorePlus;
        this.mpRate = mpRate;

        this.hpArr = hpArr;
        this.mpArr = mpArr;
        this.atkArr = atkArr;
        this.scoreArr = scorePlusArr;
        this.skillArr = skillArr;
        this.plusHPArr = plusHPArr;
        this.plusATKArr = plusATKArr;
        this.plusScoreArr = plusScoreArr;
        this.levelCast = levelCast;
        this.plusLevCast = plusLevCast;

        // New heroes start locked at level 1 with every attribute at 1, until DataHero applies
        // saved progress.
        this.isOwn = 0;
        this.level = 1;
        this.hpLevel = 1;
        this.atkLevel = 1;
        this.scoreLevel = 1;
    }

    #region 等级依赖属性
    /// <summary>
    /// Any non-zero isOwn counts as owned.
    /// </summary>
    public bool IsOwn
    {
        get
        {
            return isOwn > 0;
        }
    }
    /// <summary>
    /// 可以解锁天赋
    /// </summary>
    public bool isUnlockTalent
    {
        // The talent opens from level 10, and isUnlockMecha opens only at 25.
        get
        {
            return level >= 10;
        }
    }
    /// <summary>
    /// 可以解锁机械义体
    /// </summary>
    public bool isUnlockMecha
    {
        get
        {
            return level >= 25;
        }
    }
    #endregion

    #region 属性值
    /// <summary>
    /// 英雄生命基础值
    /// </summary>
    public int baseHP
    {
        get
        {
            return hpArr[level];
        }
    }
    public int baseHPNext
    {
        get
        {
            // Gives 0 at the cap. Example: level 24 reads hpArr[25], while level 25 returns 0.
            return level + 1 <= 25 ? hpArr[level + 1] : 0;
        }
    }
    /// <summary>
    /// 英雄生命加成值
    /// </summary>
    public int plusHP
    {
        get
        {
            return plusHPArr[hpLevel];
        }
    }
    /// <summary>
    /// 英雄生命下一级加成
    /// </summary>
    public int plusHPNext
    {
        get
        {
            return hpLevel + 1 <= 10 ? plusHPArr[hpLevel + 1] : 0;
        }
    }
    /// <summary>
    /// 英雄血量最终值
    /// </summary>
    public int HP
    {
        get
        {
            // Example: level 3 with hpLevel 2, hpArr[3]=200 and plusHPArr[2]=30 gives 230.
            return baseHP + plusHP;
        }
    }

    public int maxMP
    {
        get
        {
            return mpArr[level];
        }
    }
 
    public int maxMPNext
    {
        get
        {
            return level + 1 <= 25 ? mpArr[level + 1] : 0;
        }
    }

    public int MPUpBound
    {
        get
        {
            // Always the last mpArr entry, whatever the current level.
            return mpArr[ mpArr.Length-1];
        }
    }

    public int baseATK
    {
        get
        {
            return atkArr[level];
        }
    }
    public int baseATKNext
    {
        get
        {
            return level + 1 <= 25 ? atkArr[level + 1] : 0;
        }
    }
    public int plusATK
    {
        get
        {
            return plusATKArr[atkLevel];
        }
    }

    public int plusATKNext
    {
        get
        {
            return atkLevel + 1 <= 10 ? plusATKArr[atkLevel + 1] : 0;
        }
    }
    public int ATK
    {
        get
        {
            return baseATK + plusATK;
        }
    }

    public int baseScoreRate
    {
        get
        {
            return scoreArr[level];
        }
    }
    public int baseScoreRateNext
    {
        get
        {
            return level + 1 <= 25 ? scoreArr[level + 1] : 0;
        }
    }

    public int plusScoreRate
    {
        get
        {
            return plusScoreArr[scoreLevel];
        }
    }
    public int plusScoreRateNext
    {
        get
        {
            return scoreLevel + 1 <= 10 ? plusScoreArr[scoreLevel + 1] : 0;
        }
    }
    public int ScoreRate
    {
        get
        {
            return baseScoreRate + plusScoreRate;
        }
    }

    public int skillValue
    {
        get
        {
            // Changes every five levels. Levels 1 to 4 read index 0, 5 to 9 read index 1, and
            // level 25 reads index 5.
            return skillArr[level/5];
        }
    }
    #endregion

    #region 升级价格
    /// <summary>
    /// 角色升级价格
    /// </summary>
    public int levCast
    {
        get
        {
            // Returns 0 at level 25, which DataHero.HeroCanUp treats as not upgradable.
            return level < 25 ? levelCast[level] : 0;
        }
    }
    public int plusHPCast
    {
        get
        {
            // All three attributes share plusLevCast, so HP, attack and score cost the same at
            // equal levels. The cost drops to 0 at level 10.
            return hpLevel < 10 ? plusLevCast[hpLevel] : 0;
        }
    }

    public int plusATKCast
    {
        get
        {
            return atkLevel < 10 ? plusLevCast[atkLevel] : 0;
        }
    }

    public int plusScoreRateCast
    {
        get
        {
            return scoreLevel < 10 ? plusLevCast[scoreLevel] : 0;
        }
    }
    #endregion
}
