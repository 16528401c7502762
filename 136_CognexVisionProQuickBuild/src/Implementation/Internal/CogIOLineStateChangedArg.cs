/*
 * Holds a line number and its new state, both fixed in the constructor and exposed through
 * read-only properties; no range check is made on the line.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogIOLineStateChangedArg
    {
        int _line;
        bool _state;
        public CogIOLineStateChangedArg(int line, bool state)
        {
            _line=line;
            _state=state;
        }

        public int Line
        {
            get {return(_line);}
        }

        public bool LineState
        {
            get {return(_state);}
        }
    }
}
