using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// здесь работа с строками
    /// </summary>

    public class TextEdit
    {

        //сколько раз Ch встречается в Txt
        public int QuantityOf(char Ch, string Txt)
        {
            return Txt.Count(x => x == Ch);
        }

        //имя файла для строки js в одинарных кавычках
        public string TextCorrect(string Txt)
        {
            return Txt.Replace("'", "%27");
        }

        //всё после последнего Ch, или вся строка
        public string LastOf(string Txt, char Ch)
        {
            return Txt.Substring(Txt.LastIndexOf(Ch) + 1);
        }

    }
}
