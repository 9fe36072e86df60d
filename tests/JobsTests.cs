using UnityEngine;
using Xunit;

// The jobs of shared/JOBS.md through the start's scenes and the stand-in's frame step. One class, so
// that the tests, which share the saved values, run one at a time.
public class JobsTests
{
    public JobsTests()
    {
        PlayerPrefs.ints.Clear();
    }

    static Cena Rodar(string nome, params string[] comandos)
    {
        Cena cena = Cena.Carregar(nome);
        foreach (string comando in comandos)
        {
            Assert.True(cena.Comando(comando));
        }
        return cena;
    }

    [Fact]
    public void TapAddsAnEggToTheRoundAndTheSavedTotal()
    {
        string tela = Rodar("minigame", "set egg 10", "click1").Mostrar();
        Assert.Contains("eggtx: \"11\"", tela);
        Assert.Contains("novotx: \"+ 1\"", tela);
        Assert.Contains("galinha plays: anima1\nscore1plus plays: sobeponto\nscore2 plays: ponto\n", tela);
        Assert.Contains("penas plays: penas1\nsounds: ad5 cli4\n", tela);
        Assert.Equal(11, PlayerPrefs.GetInt("egg"));
    }

    // A tap that lifts the counter to 5, 10 or 20 runs the next block too; the one that reaches 25
    // resets it.
    [Fact]
    public void TapCounterCarriesAndResets()
    {
        Cena cena = Rodar("minigame");
        gerenciarminijogo1 jogo = (gerenciarminijogo1)cena.scripts[0];
        foreach (int esperado in new[] { 1, 2, 3, 4, 6, 7, 8, 9, 11, 12, 13, 14, 15, 16, 17, 18, 19, 21, 22, 23, 24, 0 })
        {
            cena.Comando("click1");
            Assert.Equal(esperado, jogo.anima_int);
        }
    }

    [Fact]
    public void RoundCountsDownThenEndsAndTakesNoMoreTaps()
    {
        Cena cena = Rodar("minigame", "wait 1.3");
        gerenciarminijogo1 jogo = (gerenciarminijogo1)cena.scripts[0];
        Assert.Equal("29", jogo.tempotx.text);
        cena.Comando("wait 30");
        cena.Comando("click1");
        Assert.Equal("end", jogo.tempotx.text);
        Assert.Equal("dizzy", jogo.galinha.playing);
        Assert.All(new[] { jogo.bo1, jogo.bo2, jogo.bo3, jogo.bo4, jogo.bo5 }, botao => Assert.False(botao.activeSelf));
        Assert.True(jogo.botaosair.activeSelf);
        Assert.Equal(0, jogo.novoegg);
        Assert.Equal(0, PlayerPrefs.GetInt("egg"));
    }

    // Saved as the round's eggs when they tie or beat it; a lower round leaves it.
    [Theory]
    [InlineData(1, 2)]
    [InlineData(5, 5)]
    public void BestScore(int salvo, int esperado)
    {
        string tela = Rodar("minigame", "set highegg " + salvo, "click1", "click2", "wait 0.1").Mostrar();
        Assert.Equal(esperado, PlayerPrefs.GetInt("highegg"));
        Assert.Contains("hightx: \"" + esperado + "\"", tela);
    }

    [Fact]
    public void LeaveLoadsTheMainMenu()
    {
        Rodar("minigame", "wait 31", "sair");
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void MaskStatus()
    {
        string tela = Rodar("masks", "set nomestring2 2", "set nomestring3 2", "set nomestringtipo 3").Mostrar();
        Assert.Contains("mask1.status: \"LOCKED\" yellow\nmask1.arte: black\n", tela);
        Assert.Contains("mask2.status: \"UNLOCKED\" white\nmask2.arte: white\n", tela);
        Assert.Contains("mask3.status: \"IN USE\" blue\nmask3.arte: white\n", tela);
    }

    // Equipping one shows the others as UNLOCKED; a locked item changes nothing.
    [Fact]
    public void EquipMask()
    {
        string tela = Rodar("masks", "set nomestring1 2", "set nomestring2 2", "usar 2", "usar 1", "usar 3").Mostrar();
        Assert.Equal(1, PlayerPrefs.GetInt("nomestringtipo"));
        Assert.Contains("mask1.status: \"IN USE\" blue\n", tela);
        Assert.Contains("mask2.status: \"UNLOCKED\" white\n", tela);
        Assert.Contains("mask3.status: \"LOCKED\" yellow\n", tela);
    }

    [Fact]
    public void WinRewardAfterThreeTenthsOfASecond()
    {
        PlayerPrefs.SetInt("egg", 5);
        Cena cena = Rodar("vencer", "wait 0.2");
        Assert.Equal(5, PlayerPrefs.GetInt("egg"));
        Assert.Equal(0, PlayerPrefs.GetInt("bugcoin"));
        cena.Comando("wait 0.2");
        Assert.Equal(2005, PlayerPrefs.GetInt("egg"));
        Assert.Equal(300, PlayerPrefs.GetInt("bugcoin"));
    }
}
