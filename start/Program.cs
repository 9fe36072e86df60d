// The start: does the engine's part for the scripts in src/. It builds one scene per script in code,
// as a scene file would, sends typed taps to the buttons' handlers, steps frames through the
// stand-in's Engine.Step and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Cena
{
    // Seconds of one frame.
    public const float quadro = 0.02f;
    public readonly List<GameObject> objetos = new List<GameObject>();
    public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    // Each tap command with its button and handler.
    public readonly Dictionary<string, KeyValuePair<GameObject, Action>> botoes = new Dictionary<string, KeyValuePair<GameObject, Action>>();

    // The scene of that name, started; null for another name. Saved values stay.
    public static Cena Carregar(string nome)
    {
        Cena cena = new Cena();
        if (nome == "minigame")
        {
            gerenciarminijogo1 jogo = (gerenciarminijogo1)cena.Criar(typeof(gerenciarminijogo1), "");
            jogo.botaosair.SetActive(false);
            cena.Botao("click1", jogo.bo1, jogo.click1);
            cena.Botao("click2", jogo.bo2, jogo.click2);
            cena.Botao("click3", jogo.bo3, jogo.click3);
            cena.Botao("click4", jogo.bo4, jogo.click4);
            cena.Botao("sair", jogo.botaosair, jogo.sair);
        }
        else if (nome == "masks")
        {
            for (int numero = 1; numero <= 3; numero++)
            {
                GERMASK mask = (GERMASK)cena.Criar(typeof(GERMASK), "mask" + numero + ".");
                mask.numero = numero;
                cena.Botao("usar " + numero, mask.gameObject, mask.usar);
            }
        }
        else if (nome == "vencer")
        {
            cena.Criar(typeof(vencer), "");
        }
        else
        {
            return null;
        }
        Application.LoadLevel(nome);
        Engine.Step(cena.scripts, 0);
        return cena;
    }

    // Puts the script on a new object and, as the Inspector would, points each public object field at
    // a new object named after the field, and each string field at the field's own name.
    MonoBehaviour Criar(Type tipo, string prefixo)
    {
        MonoBehaviour script = (MonoBehaviour)Objeto(prefixo + tipo.Name).AddComponent(tipo);
        scripts.Add(script);
        foreach (FieldInfo campo in tipo.GetFields())
        {
            if (campo.FieldType == typeof(string))
            {
                campo.SetValue(script, campo.Name);
            }
            else if (campo.FieldType == typeof(GameObject))
            {
                campo.SetValue(script, Objeto(prefixo + campo.Name));
            }
            else if (typeof(Component).IsAssignableFrom(campo.FieldType))
            {
                campo.SetValue(script, Objeto(prefixo + campo.Name).AddComponent(campo.FieldType));
            }
        }
        return script;
    }

    GameObject Objeto(string nome)
    {
        GameObject objeto = new GameObject(nome);
        objetos.Add(objeto);
        return objeto;
    }

    void Botao(string comando, GameObject botao, Action acao)
    {
        botoes[comando] = new KeyValuePair<GameObject, Action>(botao, acao);
    }

    // Runs one typed command: a tap or set, then one frame, or wait SECONDS in frames. False when the
    // line is no command.
    public bool Comando(string linha)
    {
        string[] partes = linha.Split(' ');
        KeyValuePair<GameObject, Action> botao;
        int quadros = 1;
        int valor;
        float segundos;
        if (botoes.TryGetValue(linha, out botao))
        {
            // A hidden button takes no tap.
            if (botao.Key.activeSelf)
            {
                botao.Value();
            }
        }
        else if (partes.Length == 3 && partes[0] == "set" && int.TryParse(partes[2], out valor))
        {
            PlayerPrefs.SetInt(partes[1], valor);
        }
        else if (partes.Length == 2 && partes[0] == "wait" && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
        {
            quadros = (int)Math.Round(segundos / quadro);
        }
        else
        {
            return false;
        }
        for (; quadros > 0; quadros--)
        {
            Engine.Step(scripts, quadro);
        }
        return true;
    }

    // What a player would see; the sounds are those played since the last call.
    public string Mostrar()
    {
        StringBuilder tela = new StringBuilder("level: " + Application.loadedLevelName + "\n");
        string sons = "";
        string mostrados = "";
        foreach (GameObject objeto in objetos)
        {
            foreach (Component parte in objeto.components)
            {
                if (parte is Text texto)
                {
                    tela.Append(objeto.name + ": \"" + texto.text + "\" " + texto.color + "\n");
                }
                else if (parte is Image imagem)
                {
                    tela.Append(objeto.name + ": " + imagem.color + "\n");
                }
                else if (parte is Animation animacao)
                {
                    tela.Append(objeto.name + " plays: " + animacao.playing + "\n");
                }
                else if (parte is AudioSource som && som.plays > 0)
                {
                    sons += " " + objeto.name;
                    som.plays = 0;
                }
            }
        }
        foreach (KeyValuePair<string, KeyValuePair<GameObject, Action>> botao in botoes)
        {
            if (botao.Value.Key.activeSelf)
            {
                mostrados += " [" + botao.Key + "]";
            }
        }
        tela.Append("sounds:" + sons + "\nbuttons:" + mostrados + "\nsaved:");
        foreach (KeyValuePair<string, int> salvo in PlayerPrefs.ints)
        {
            tela.Append(" " + salvo.Key + "=" + salvo.Value);
        }
        return tela.Append("\n\n").ToString();
    }
}

public static class Program
{
    // One command a line from standard input: a scene's name, a tap, wait SECONDS or set KEY VALUE.
    public static void Main()
    {
        Cena cena = new Cena();
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            linha = linha.Trim();
            Cena nova = Cena.Carregar(linha);
            if (nova != null)
            {
                cena = nova;
            }
            else if (!cena.Comando(linha))
            {
                Console.WriteLine("unknown command: " + linha);
                continue;
            }
            Console.Write(cena.Mostrar());
        }
    }
}
