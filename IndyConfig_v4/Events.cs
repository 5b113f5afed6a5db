/*
 * Holds one event rule (condition expression, reaction code, message number and Mult) and a
 * display copy with text fields; GetText renders a rule as an INI section under a caller-given
 * number.
 */
namespace IndyConfig_v4
{
    public class Event
    {
        public string Expression;
        public string Reaction;
        public int MessageNum;
        public int Mult;

        public string GetText(int num)
        {
            string res = "";

            res += string.Format("[{0}]\r\n", num);
            res += string.Format("Con={0}\r\n", Expression);
            res += string.Format("E={0}\r\n", Reaction);
            res += string.Format("Mes={0}\r\n", MessageNum);
            res += string.Format("M={0}\r\n", Mult);

            return res;
        }
    }

    public class HumanEvent
    {
        public string Expression;
        public string Reaction;
        public string Mult;
    }
}
