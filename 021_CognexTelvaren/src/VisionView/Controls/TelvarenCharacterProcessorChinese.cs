namespace Cognex.Telvaren.Controls
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Character processor for Chinese input: letters typed are taken as pinyin, and the
    /// characters read that way are offered as suggestions, picked with the digit keys.
    /// </summary>
    public class TelvarenCharacterProcessorChinese : ITelvarenAsianCharacterProcessor
    {
        private const char RightArrow = '⇨';
        private const char LeftArrow = '⇦';
        private const char Backspace = '\u0008';
        private const char Delete = '\u007F';

        /// <summary>
        /// Each entry is "PINYIN:characters", the characters most used first. Lookup takes the
        /// first key that starts with the typed letters, so the order decides partial input:
        /// "zh" finds "ZHANG" before "ZHE".
        /// </summary>
        private const string Pinyin =
            "A:啊阿,AI:爱哎唉矮艾碍,AN:安按暗岸案,ANG:昂,AO:奥傲澳," +
            "BA:八把吧爸拔巴,BAI:白百摆败拜,BAN:办半班板般版,BANG:帮棒榜,BAO:报包保宝抱薄,BEI:被北备背杯倍,BEN:本奔," +
            "BI:比必笔毕闭避,BIAN:边变便遍编,BIAO:表标,BIE:别,BIN:宾,BING:并病兵冰,BO:波博播伯,BU:不部步布补," +
            "CA:擦,CAI:才采菜财材,CAN:参餐残,CANG:藏仓,CAO:草操,CE:测策册侧,CENG:层曾,CHA:查差茶察,CHAN:产缠," +
            "CHANG:长常场厂唱,CHAO:超朝潮炒,CHE:车彻,CHEN:陈沉晨,CHENG:成城程称承乘,CHI:吃持迟尺,CHONG:重冲虫,CHOU:抽丑," +
            "CHU:出处除初础,CHUAN:传船穿,CHUANG:创窗床,CHUI:吹,CHUN:春,CI:次此词辞,CONG:从聪,CU:粗,CUN:存村,CUO:错," +
            "DA:大打达答,DAI:带代待袋,DAN:但单担蛋,DANG:当党,DAO:到道导倒刀,DE:的得德,DENG:等灯登,DI:地第低底弟," +
            "DIAN:点电店,DIAO:调掉,DING:定顶,DIU:丢,DONG:东动懂冬,DOU:都斗豆,DU:度读独毒,DUAN:段断短,DUI:对队,DUN:顿,DUO:多夺," +
            "E:饿额恶,ER:二而儿耳," +
            "FA:发法,FAN:反饭范翻,FANG:方放房防,FEI:非飞费,FEN:分份,FENG:风封丰,FOU:否,FU:服父复府副," +
            "GAI:该改,GAN:感干敢,GANG:刚港,GAO:高告搞,GE:个各哥歌格,GEI:给,GEN:根跟,GENG:更,GONG:工公共功,GOU:够构," +
            "GU:古故顾,GUA:挂,GUAN:关管观,GUANG:光广,GUI:规贵,GUO:国过果," +
            "HAI:还海孩,HAN:汉含,HANG:行航,HAO:好号,HE:和合何河,HEI:黑,HEN:很,HONG:红,HOU:后候,HU:户呼湖," +
            "HUA:话化花画,HUAI:坏,HUAN:换环,HUANG:黄,HUI:会回,HUO:或活火," +
            "JI:机几记级及,JIA:家加价,JIAN:见间件建,JIANG:将讲,JIAO:教叫,JIE:解结接,JIN:进今金,JING:经精,JIU:就九," +
            "JU:局据,JUE:觉决,KAI:开,KAN:看,KE:可科,KONG:空控,KOU:口,KUAI:快块," +
            "LAI:来,LI:里理力,LIAN:连,LIANG:两量,LIU:六流,LU:路," +
            "MA:吗妈马,MAI:买卖,MAN:满,MEI:没每美,MEN:们门,MI:米密,MIAN:面,MING:名明,MO:模,MU:目木," +
            "NA:那拿,NAN:难南男,NE:呢,NEI:内,NENG:能,NI:你,NIAN:年,NIN:您,NV:女," +
            "PAI:排,PIAN:片,PIN:品,PING:平,QI:起其期气,QIAN:前钱,QING:请情,QU:去取,QUAN:全," +
            "REN:人认,RI:日,RU:如,SAN:三,SHANG:上,SHE:设,SHEN:什身,SHENG:生,SHI:是时事十,SHOU:手,SHU:数书," +
            "SHUI:水,SHUO:说,SI:四,SUO:所,TA:他她它,TAI:太,TI:题体,TIAN:天,TONG:同,TOU:头," +
            "WAI:外,WAN:完,WANG:网,WEI:为位,WEN:文问,WO:我,WU:无五,XI:系,XIA:下,XIAN:现,XIANG:想,XIAO:小," +
            "XIE:写,XIN:新,XING:行性,XU:需,XUAN:选,YAO:要,YE:也,YI:一以,YIN:因,YONG:用,YOU:有,YU:于,YUAN:元,YUE:月," +
            "ZAI:在,ZE:则,ZHANG:张,ZHE:这,ZHENG:正,ZHI:之,ZHONG:中,ZHU:主,ZI:自,ZUI:最,ZUO:做";

        private readonly KeyValuePair<string, string>[] _dictionary;
        private readonly List<string> _suggestions = new List<string>();
        private int _suggestionAllowedLength = 10;
        private int _suggestionStartIndex;
        private int _selectionStart = -1;
        private int _cachedSelectLength;
        private string _selectedText = string.Empty;
        private string _currentText = string.Empty;

        public TelvarenCharacterProcessorChinese()
        {
            List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
            foreach (string entry in Pinyin.Split(','))
            {
                string[] parts = entry.Split(':');
                entries.Add(new KeyValuePair<string, string>(parts[0], parts[1]));
            }
            _dictionary = entries.ToArray();
        }

        /// <summary>
        /// Letters extend the pinyin being composed, a digit picks a suggestion of the page shown,
        /// Backspace or Delete drops the last letter, the arrows page; any other key ends the
        /// composition. Returns whether the key was consumed here.
        /// </summary>
        public bool ProcessNextChar(char newChar, string currentString, int charPosition, int selectionLength)
        {
            bool consumed = false;

            // Another caret position or no composition: start afresh.
            if (charPosition != _selectionStart || _selectedText.Length == 0 || selectionLength == 0)
            {
                if (_selectionStart != 0)
                {
                    Clear();
                    _selectionStart = -1;
                }
            }

            // Typing over a selection other than the composition removes that selection.
            if (selectionLength > 0 && (string.IsNullOrEmpty(_selectedText) || _selectedText.Length != selectionLength) && _currentText.Length > 0)
            {
                _currentText = _currentText.Remove(charPosition, selectionLength);
            }

            if (newChar >= 'A' && newChar <= 'Z' || newChar >= 'a' && newChar <= 'z')
            {
                if (_selectionStart != -1 && !string.IsNullOrEmpty(_selectedText))
                {
                    _currentText = _currentText.Remove(_selectionStart, _selectedText.Length);
                }
                _selectedText += newChar;
                _selectionStart = charPosition;
                MapSelectedText();
                _currentText = _currentText != null
                    ? _currentText.Insert(Math.Min(_selectionStart, _currentText.Length), _selectedText) : _selectedText;
                if (_suggestions.Count == 0)
                {
                    Clear();
                }
                consumed = true;
            }
            else if (char.IsDigit(newChar) && _suggestions.Count > 0)
            {
                // '1' to '9' pick slots 0 to 8 of the page, '0' picks slot 9.
                int slot = Convert.ToInt32(char.GetNumericValue(newChar)) - 1;
                slot = slot < 0 ? 9 : slot;
                if (_suggestionStartIndex + slot < _suggestions.Count)
                {
                    _currentText = _currentText.Remove(_selectionStart, _selectedText.Length);
                    _selectedText = _suggestions[_suggestionStartIndex + slot];
                    _currentText = _currentText.Insert(_selectionStart, _selectedText);
                    Clear();
                }
                consumed = true;
            }
            else if ((newChar == Backspace || newChar == Delete) && !string.IsNullOrEmpty(_selectedText))
            {
                _selectedText = _selectedText.Substring(0, _selectedText.Length - 1);
                MapSelectedText();
                if (_suggestions.Count == 0)
                {
                    Clear();
                }
                _currentText = _currentText.Remove(_selectionStart, _selectedText.Length + 1);
                if (!string.IsNullOrEmpty(_selectedText))
                {
                    _currentText = _currentText.Insert(_selectionStart, _selectedText);
                }
                consumed = true;
            }
            else if (newChar == RightArrow || newChar == '-' || newChar == LeftArrow || newChar == '`')
            {
                if (_suggestions.Count > _suggestionAllowedLength)
                {
                    _suggestionStartIndex += newChar == LeftArrow || newChar == '`' ? -_suggestionAllowedLength : _suggestionAllowedLength;
                    consumed = true;
                }
            }
            else
            {
                Clear();
                _currentText = currentString;
            }

            return consumed;
        }

        /// <summary>
        /// True when text, caret and selection are the ones cached here; else they replace the
        /// cached ones and the composition ends.
        /// </summary>
        public bool CheckText(string currentString, int selectionStart, int selectionLength)
        {
            if (!string.IsNullOrEmpty(currentString) && currentString == _currentText &&
                selectionStart == _selectionStart && selectionLength == _selectedText.Length)
            {
                return true;
            }

            Clear();
            _selectionStart = selectionStart;
            _currentText = currentString;
            _cachedSelectLength = selectionLength;
            return false;
        }

        /// <summary>
        /// Ends the composition (the caret moves past it) and drops the suggestions; the text stays.
        /// </summary>
        public void Clear()
        {
            if (_selectedText.Length > 0)
            {
                _selectionStart += _selectedText.Length;
            }
            _cachedSelectLength = 0;
            _suggestionStartIndex = 0;
            _suggestions.Clear();
            _selectedText = string.Empty;
        }

        public int SelectedTextStart
        {
            get { return _selectionStart; }
        }

        public string CurrentText
        {
            get { return _currentText; }
        }

        public string SelectedText
        {
            get
            {
                if (string.IsNullOrEmpty(_selectedText) && _selectionStart >= 0 && _currentText.Length >= _selectionStart + _cachedSelectLength)
                {
                    return _currentText.Substring(_selectionStart, _cachedSelectLength);
                }
                return _selectedText;
            }
        }

        /// <summary>
        /// Null without suggestions; else a page: slot 0 the left arrow (or empty), then the
        /// suggestions, then the right arrow (or empty), and Delete last.
        /// </summary>
        public string[] Suggestions
        {
            get
            {
                if (_suggestions.Count == 0)
                {
                    return null;
                }
                if (_suggestionStartIndex < 0)
                {
                    _suggestionStartIndex = 0;
                }
                else if (_suggestionStartIndex >= _suggestions.Count)
                {
                    _suggestionStartIndex = (_suggestions.Count - 1) / _suggestionAllowedLength * _suggestionAllowedLength;
                }

                string[] page = new string[_suggestionAllowedLength + 3];
                page[0] = _suggestionStartIndex != 0 ? LeftArrow.ToString() : string.Empty;
                for (int i = 0; i < _suggestionAllowedLength; i++)
                {
                    page[i + 1] = i + _suggestionStartIndex < _suggestions.Count ? _suggestions[i + _suggestionStartIndex] : string.Empty;
                }
                page[_suggestionAllowedLength + 1] = _suggestionStartIndex + _suggestionAllowedLength < _suggestions.Count ? RightArrow.ToString() : string.Empty;
                page[_suggestionAllowedLength + 2] = Delete.ToString();
                return page;
            }
        }

        public int AllowedSuggestions
        {
            get { return _suggestionAllowedLength; }
            set
            {
                if (_suggestionAllowedLength != value)
                {
                    _suggestionAllowedLength = value;
                    Clear();
                }
            }
        }

        /// <summary>
        /// The characters of the first pinyin that starts with the letters typed.
        /// </summary>
        private void MapSelectedText()
        {
            _suggestions.Clear();
            _suggestionStartIndex = 0;
            if (string.IsNullOrEmpty(_selectedText))
            {
                return;
            }
            string typed = _selectedText.ToUpperInvariant();
            foreach (KeyValuePair<string, string> entry in _dictionary)
            {
                if (entry.Key.StartsWith(typed, StringComparison.Ordinal))
                {
                    foreach (char c in entry.Value)
                    {
                        _suggestions.Add(c.ToString());
                    }
                    break;
                }
            }
        }
    }
}
