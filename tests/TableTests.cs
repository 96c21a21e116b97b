using System;
using System.Text;
using GameKernel;
using UnityEngine;
using Xunit;

public class TableTests
{
    // The game's loaders are internal to the game assembly; a test builds one by name, as
    // TableLoading does with new.
    static ILoader MakeLoader(string loaderName, TableBase table)
    {
        Type type = typeof(GameDatabase).Assembly.GetType("GameKernel." + loaderName, true);
        return (ILoader)Activator.CreateInstance(type, table);
    }

    [Fact]
    public void RuneTableLoadsFromShippedDataAndFindsRowByAnyIntKey()
    {
        TableBase table = new IntTable();
        Assert.True(GameDatabase.RegisterTable("Test_Rune_Info", table));
        Assert.True(GameDatabase.RegisterLoader("Test_Rune_Info", MakeLoader("TableLoader_RuneInfo", table)));

        TextAsset text = Resources.Load<TextAsset>("GameDatabase/Table_Rune_Info");
        Assert.True(GameDatabase.ExecuteLoader("Test_Rune_Info", text.bytes));

        var rune = GameDatabase.FindRecord("Test_Rune_Info", new SecureInt(401)) as Record_Rune_Info;
        Assert.NotNull(rune);
        Assert.Same(rune, GameDatabase.FindRecord("Test_Rune_Info", 401u));
        Assert.Equal(Record_Rune_Info.eType.gold, rune.Type);
        Assert.True(rune.IsKing);
        Assert.Equal(100f, (float)rune.RuneEffectList[0].Value);
        Assert.Equal(2, table.Values.Count);
        Assert.Null(GameDatabase.FindRecord("Test_Rune_Info", "not a number"));
    }

    [Fact]
    public void LoaderThatFailedOnceRefusesLaterBuffers()
    {
        ILoader loader = MakeLoader("TableLoader_HeroExpInfo", new IntTable());
        byte[] good = Encoding.UTF8.GetBytes("<T><HeroExpInfo Index=\"1\"><Exp Level=\"1\" LevelUpExp=\"100\" /></HeroExpInfo></T>");

        Assert.False(loader.LoadBuffer(Encoding.UTF8.GetBytes("<T><HeroExpInfo Index=\"1\">")));
        Assert.NotNull(loader.LastException);
        Assert.False(loader.LoadBuffer(good));
    }
}
