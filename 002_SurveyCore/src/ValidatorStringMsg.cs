using System.Text;

namespace Survey.Core
{
    ///validační zpráva složená z jednotlivých řádků
    public class ValidatorStringMsg
    {
        private readonly StringBuilder _message = new StringBuilder();

        ///přidá řádek zprávy o logice
        public void CreateLogicMsg(string message)
        {
            _message.AppendLine(message);
        }

        public override string ToString() => _message.ToString();
    }
}
