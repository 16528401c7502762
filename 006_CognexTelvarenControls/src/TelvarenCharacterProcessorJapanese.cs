/*
 * Turns Latin letters typed into a text box into Japanese candidates. The processor keeps its own
 * copy of the text, a romaji composition inserted into that copy at a start index, and a candidate
 * list built from three romaji tables. ProcessNextChar handles each key: letters extend the
 * composition and rebuild the candidates, digits commit a candidate, Backspace or Delete shorten
 * the composition, arrow keys or '-' and '`' page through the candidates, and any other key ends
 * the composition and adopts the host's text. CheckText lets the host confirm that its text and
 * selection still match the cached state, and resets that state when they differ. The host reads
 * back CurrentText, SelectedTextStart, SelectedText and the paged Suggestions array; Clear ends a
 * composition by moving the start index past it, so the romaji or the chosen candidate stays in
 * CurrentText as ordinary text.
 */
namespace Cognex.Telvaren.Controls
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Character Processor to support Japanese input.
    /// </summary>
    public class TelvarenCharacterProcessorJapanese : ITelvarenAsianCharacterProcessor
    {
        #region Constants.

        /// <summary>
        /// Right Arrow character.
        /// </summary>
        private const char RightArrow = '⇨';

        /// <summary>
        /// Left Arrow character.
        /// </summary>
        private const char LeftArrow = '⇦'; //LEFT_ARROW

        /// <summary>
        /// Backspace character.
        /// </summary>
        private const char Backspace = '\u0008'; //BACKSPACE

        /// <summary>
        /// Delete character.
        /// </summary>
        private const char Delete = '\u007F'; //DELETE

        #endregion Constants.

        #region Dictionary / Mappings.

        /// <summary>
        /// Kanji mappings.
        /// </summary>
        private readonly KeyValuePair<string, string>[] _kanjiDictionary;

        /// <summary>
        /// Katakana mappings.
        /// </summary>
        private readonly KeyValuePair<string, string>[] _kanakataDictionary;

        /// <summary>
        /// Hiragana mappings.
        /// </summary>
        private readonly KeyValuePair<string, string>[] _hijaganaDictionary;

        #endregion Dictionary / Mappings.

        #region Fields.

        /// <summary>
        /// Selection length caching to ensure that we don't retranslate the same input over and over when it doesn't have to be.
        /// </summary>
        private int _cachedSelectLength;

        /// <summary>
        /// Suggestion Start Index.
        /// </summary>
        private int _suggestionStartIndex;

        /// <summary>
        /// Allowed Suggestions.
        /// </summary>
        private int _suggestionAllowedLength = 10;

        /// <summary>
        /// Selected text.
        /// </summary>
        private string _selectedText = string.Empty;

        /// <summary>
        /// Current text.
        /// </summary>
        private string _currentText = string.Empty;

        /// <summary>
        /// List of Suggestions.
        /// </summary>
        private readonly List<string> _suggestions = new List<string>();

        /// <summary>
        /// Selection start.
        /// </summary>
        private int _selectionStart = -1;

        #endregion Fields.

        #region Constructors.

        /// <summary>
        /// Create a japanese character processor.
        /// </summary>
        public TelvarenCharacterProcessorJapanese()
        {
            #region KANJI dictionary.

            // Each comma-separated entry is an upper-case romaji reading, a colon, then the kanji
            // offered for that reading written as one run of characters. Entries are grouped
            // alphabetically by reading, and lookup takes the first reading that begins with the
            // typed letters. So a short prefix such as "AB" lands on the first reading in the
            // table that starts with it, here ABAKU.
            const string kanji = "A:雅亜,ABAKU:摘暴,ABARERU:暴,ABIRU:浴,ABISERU:浴,ABUNAI:危,ABURA:油脂肪," +
                "ADA:敵,AETE:肯敢,AGAMERU:崇,AGANAU:購,AGARU:騰揚挙,AGATA:県,AGE:揚,AGERU:揚称挙,AGETSURAU:評論," +
                "AI:喝愛哀相際,AIDA:間,AITE:対,AJI:味,AJIWAU:味,AKA:赤朱丹,AKAGANE:銅,AKAI:紅赤,AKARUI:明," +
                "AKASHI:証験,AKATSUKI:暁,AKE:朱,AKERU:明,AKI:秋,AKINAU:商販貿,AKIRAKA:明的朗察章晶昭彰哲顕,AKIRU:飽," +
                "AKU:握厄悪開空,AKUBI:欠,AKURUHI:翌,AMA:雨尼,AMAI:甘,AMANEKU:旬,AMANESHI:普周遍,AMANJIRU:甘,AMARI:余剰,AMARU:余剰," +
                "AMATSUSAE:剰,AME:糖雨天,AMI:網羅,AMU:編,AN:行暗安陰案,ANA:孔坑穴堀,ANADORI:侮,ANADORU:慢侮,ANANISURU:坑,ANE:姉," +
                "ANI:兄昆庸,AO:青,AOGU:仰,AOI:青,AORU:仰,ARAGANE:鉱,ARAI:洗粗荒,ARAKAJIME:預逆予,ARASOI:争,ARASOU:訟争,ARASU:荒," +
                "ARATA:新,ARATAMARU:改革,ARATAME:改,ARATAMERU:更改革,ARAU:洗濯,ARAWARERU:現露形彰顕,ARAWASU:現表著,ARAZU:非否,ARERU:荒,ARU:有在存," +
                "ARUJI:主,ARUKU:歩,ASA:麻朝,ASAI:浅,ASE:汗,ASERU:焦,ASHI:足止脚,ASHITA:朝,ASOBI:遊,ASOBU:遊,ATAERU:付予匃与,ATAI:値価," +
                "ATAMA:頭,ATARASHII:新,ATARI:辺,ATARU:丁中抵抗当応,ATATAKA:温,ATATAKAI:暖,ATATAMARU:暖," +
                "ATATAMERU:温暖,ATAU:能,ATE:当,ATERU:抵射充当,ATO:後跡,ATSU:圧亜,ATSUI:熱暑厚篤,ATSUKAU:扱,ATSUMARU:集朝会,ATSUMERU:集,ATSUSA:暑," +
                "AU:合遭遇会値,AWA:泡,AWAI:淡,AWARE:哀,AWAREMU:哀,AWASERU:合併,AWATADASHI:慌,AWATERU:慌,AYA:文紋章彰,AYABUMU:危,AYAKARU:肖,AYAMARI:誤," +
                "AYAMARU:謝誤,AYAMATSU:過,AYASHII:怪奇異,AYASHIMU:怪,AYATSURU:操,AYAUI:危,AYUMI:歩,AYUMU:歩,AZA:字,AZAMUKU:欺,AZANAU:糾,AZAYAKA:鮮,AZE:畔,AZUKARU:預," +
                "AZUKERU:預,AZUMA:東,AZUMAYA:亭," +
                "BA:婆麻馬魔場壇,BABA:婆,BACHI:罰,BAI:敗買埋陪貝培倍媒賠某枚梅皿毎売,BAKARI:可許,BAKASU:化,BAKEMONO:魅,BAKERU:化,BAKU:幕脈爆暴博縛漠膜麦,BAN:板盤伴般番判蛮満晩万,BATSU:罰末閥伐抜," +
                "BE:辺,BECHI:別,BEI:米,BEKI:糸,BEN:面便免平勉綿眠弁,BENI:紅脂,BESHI:可,BETSU:滅別," +
                "BI:尾微味美備未魅鼻,BIN:便貧瓶敏頻縄," +
                "BO:母簿慕模暮墓募,BOCHI:点,BOKU:木撲墨牧僕目朴,BON:飯門盆犯凡煩,BOTSU:没,BOU:帽毛母房忙乏防棒忘茂盲傍猛亡網望貿膨坊謀媒冒暴剖矛妨肪紡某妄畝畒猫,BOUSHI:帽,BOUZU:僧,BU:分不舞部霧符負無武侮奉歩,BUKU:伏,BUN:分問蚊文紋聞,BUNMAWASHI:規,BUTA:豚,BUTSU:物仏,BYAKU:白,BYOU:病苗秒妙描猫," +
                "CHA:茶茶,CHAKU:着摘著嫡,CHI:池知植置治持地稚恥痴致祉遅徴値血千乳,CHICHI:父乳,CHICHIZAKE:酪,CHIGAU:違,CHIGIRU:期契,CHIISAI:小繊,CHIJIMARU:縮," +
                "CHIJIMU:緊縮,CHIKAI:近幾誓庶盟,CHIKARA:力,CHIKAU:誓矢盟,CHIKU:竹畜蓄逐築,CHIN:亭沈陣陳鎮珍朕賃,CHINAMU:因,CHIRAKASU:散,CHIRASU:散,CHIRU:散,CHITSU:秩窒," +
                "CHO:都祝著貯緒,CHOKU:直勅値,CHOU:丁鳥跳停長重張亭頂釣丈腸脹訂潮朝挑調超眺澄弔帳懲塚兆灯聴畳町徴彫庁,CHOUMEN:簿,CHU:株駐,CHUN:屯,CHUU:中注忠柱沖抽衷駐虫昼宙仲鋳," +
                "DA:打蛇惰妥堕駄,DACHI:達,DAI:第弟能大待題提台代駄内,DAKE:丈,DAKU:濁諾抱,DAMARU:黙,DAN:談男暖段南但壇胆断弾団,DASU:出,DATSU:奪税脱,DAUSU:打," +
                "DEI:泥,DEKU:塑,DEN:田電殿伝,DERU:出凸,DESHIMEETORU:粉,DO:怒土努度奴,DOKU:毒特独読,DOMO:共,DON:鈍曇,DONO:殿,DORO:泥塗,DOU:農洞動道同童銅耐導堂脳胴働胴," +
                "E:衣回依衛会絵恵重兄柄江絵図,EBISU:蛮,EDA:枝支条,EDACHI:役,EDAMICHI:岐,EGAKU:描,EI:泳景英影永映詠衛鋭蛍栄営,EKI:易益疫液役駅釈訳,EMU:笑,EN:園遠煙淡沿演員宴炎援延鉛猿垣縁塩円,ENA:胞,ENGUMI:婚,ERABU:選簡択,ERAI:偉,ERI:領襟,ERU:得獲,ETSU:越税悦閲謁説脱,EYAMI:疫," +
                "FU:布風不浮父夫膚扶富普府腐譜符怖附負付婦敷赴賦缶歩,FUBITO:史,FUCHI:秩縁俸,FUDA:票版簡札,FUDE:筆,FUE:管笛,FUERU:殖増,FUKAI:洞深,FUKAMERU:深,FUKASA:深,FUKERU:老更," +
                "FUKU:服伏幅副福復複腹覆吹噴,FUKUMERU:含,FUKUMU:含,FUKURAMU:膨,FUKURERU:膨脹,FUKURO:袋,FUMI:冊文籍編史書,FUMU:踏践履,FUN:粉分憤紛噴墳頒奮雰,FUNE:船艇舟,FURE:触,FURERU:触,FURI:振," +
                "FURU:零振降,FURUERU:震,FURUI:古陳旧,FURUSATO:郷,FURUU:震揮振奮,FUSA:房総,FUSAGARU:窒,FUSAGU:窒,FUSEGU:防抗拒障,FUSERU:伏,FUSHI:節,FUTATABI:再二複,FUTATSU:二双弐両,FUTOI:太,FUTOKORO:懐,FUTORU:太,FUTSU:不費沸払,FUU:風伏封夫富覆豊,FUYASU:殖増,FUYU:冬," +
                "GA:我芽餓賀雅何厄画,GAENJI:肯,GAI:街害該外涯概慨劾刈,GAKU:額岳学楽,GAN:眼元頑願岸丸含岩顔,GARA:柄,GATSU:月合,GE:夏外下芽解,GEI:迎鯨芸児,GEKI:激劇逆撃,GEN:眼元還現頑減原乾願患幻限源言嫌玄弦験顕顔厳,GETSU:月," +
                "GI:欺棋疑技議義偽宜擬儀岐犠戯,GIN:銀言吟,GO:午期五後護語后互誤悟御碁娯呉棋,GOKI:極,GOKU:極玉獄,GON:眼銀勤禁言魂芸権厳,GOTOKU:如,GOU:強硬剛合偶項業豪拷号郷,GU:球救具愚隅虞旧,GUN:軍郡群,GUU:偶宮隅遇,GYAKU:額劇逆虐,GYO:魚漁語御,GYOKU:玉,GYOU:行形業刑仰凝蛍暁,GYUU:牛," +
                "HA:破把伯派波覇葉羽端刃歯,HABA:幅,HABAMU:阻,HABERU:侍,HABUKU:省,HACHI:八鉢盆鉢,HADA:膚肌,HADAKA:裸,HAERU:生映栄,HAFURI:祝,HAGANE:鋼,HAGEMASU:激励,HAGEMU:励," +
                "HAGESHII:烈激劇,HAGESHIKU:激,HAGUKUMU:育,HAHA:母,HAI:杯罷排敗北陪貝培配背肺賠輩妃拝廃俳灰肺,HAIRU:入,HAJI:恥,HAJIMARU:始,HAJIME:大一初始祖,HAJIMERU:始創,HAJIRU:恥,HAKA:墳墓,HAKARI:衡," +
                "HAKARIGOTO:計略謀画,HAKARU:寸量計料度略評測議講程謀訂衡擬諮称画権図,HAKE:刷,HAKO:箱,HAKOBU:搬運,HAKU:拍白撲伯百簿薄迫博縛泊覇舶掃刷噴吐履欧,HAMA:浜,HAN:飯搬半板帆盤伴般班反返販繁版範番犯凡判頒畔翻藩煩坂,HANA:花英華鼻,HANABUSA:英,HANAHADA:甚太孔,HANAHADASHI:酷,HANARERU:離,HANASHI:話,HANASHIAU:講,HANASU:話放離,HANATSU:放縦発,HANAYAKA:華,HANE:羽,HANERU:跳,HARA:原腹,HARAI:払,HARAKUDARI:痢,HARAMU:胎娠妊,HARASU:晴,HARAU:掃除払,HARAWATA:腸臓,HARE:晴,HARERU:晴,HARI:張針帳,HARU:春張,HARUKA:悠,HASAMU:挟,HASHI:橋端,HASHIGO:階,HASHIRA:柱,HASHIRU:走奔逸,HATA:機旗端畑,HATAGASHIRA:伯覇,HATAKE:畑,HATARAKI:用働,HATARAKU:働,HATASU:果,HATE:果涯,HATSU:八法般罰閥髪鉢発抜初,HAYA:早,HAYAI:早疾速迅鋭,HAYASHI:林," +
                "HAZAMA:峡,HAZUKASHII:恥,HAZUKASHIME:辱,HAZUMU:弾,HAZUSU:外," +
                "HE:戸,HEBI:蛇,HEDATARI:隔,HEDATARU:隔,HEDATE:障,HEDATERU:阻距隔,HEI:丙病瓶平並評兵柄閉批弊併幣坪陛塀,HEKI:壁癖,HEN:片返編遍偏辺弁変,HERASU:減,HERI:縁,HERIKUDARU:謙,HERU:減損耗歴閲経,HETSU:閉弊,HEYA:房室坊曹," +
                "HI:罷比不疲肥皮飛非費被避波悲鼻卑秘批碑否披彼泌扉妃陽火日灯氷,HIBI:日,HIBIKI:響韻,HIBIKU:響,HIDARI:左,HIERU:冷,HIGASHI:東,HIIDERU:英秀,HIJIRI:聖,HIKAE:控,HIKAERU:控,HIKARI:光曜,HIKARU:光,HIKI:匹,HIKIIRU:督率帥将,HIKU:引貫抽援弾,HIKUI:低卑,HIMA:暇,HIME:姫,HIMERU:秘,HIMOROGI:福,HIN:貧品賓頻浜,HINOE:丙,HINOTO:丁,HIRA:平枚,HIRAKU:開墾披撤拓啓,HIRATAI:平,HIRO:尋,HIROGARU:拡,HIROGERU:拡広,HIROI:博漠広寛,HIROMERU:博拡広,HIROU:摘拾拓,HIRU:干昼,HIRUGAERU:翻,HIRUGAESU:翻,HISASHII:久寿,HISHAKU:斗,HISOKA:私密,HISOKANI:密窃,HISOMU:潜,HITAI:題額,HITARU:浸,HITASU:浸漬,HITO:人仁,HITOE:単,HITOENI:偏,HITORI:特孤独,HITOSHII:等準均斉,HITOSHIKU:斉,HITOTABI:一,HITOTSU:隻一壱,HITOYA:獄,HITSU:匹筆必泌,HITSUGI:棺,HITSUJI:羊未,HO:父部保扶捕補普譜怖浦舗畝畒歩帆穂,HOBO:粗,HOCHI:発,HODO:程,HODOKOSU:施,HOGARAKA:洞朗,HOKA:外他,HOKO:矛,HOKORI:誇,HOKORU:誇伐,HOKU:撲北朴,HOMARE:誉,HOMERU:美賞褒誉,HON:本盆品反返奔翻体,HONE:骨,HONOO:炎,HOO:朴,HORA:洞,HORI:堀,HOROBIRU:滅亡喪,HOROBOSU:滅,HORU:掘彫堀,HOSHI:星,HOSHII:欲,HOSOI:細繊,HOSSURU:欲,HOSU:干,HOTARU:蛍,HOTOGI:缶,HOTOKE:仏,HOTORI:辺,HOTSU:法発払,HOU:抱房包方法防棒封部放報保傍飽訪泡棚培倣膨縫崩芳胞附砲肪紡奉褒邦峰宝豊俸,HOUMURU:葬,HYAKU:百迫,HYOKU:幅,HYOU:拍丙票表平漂評兵標柄坪氷俵," +
                "I:衣易位以蛇為意遺移慰威依台胃違維委偉施唯異緯尉医囲井,IBARI:尿,IBUKURO:胃,ICHI:一逸壱市,ICHIJIRUSHI:著,IDAKU:抱擁腹,IDO:井,IDOMU:挑,IE:家宅宮宇,IEGARA:閥,IERU:癒,IITSUKE:令,IKADEKA:争,IKARU:怒,IKAZUCHI:雷,IKE:池,IKENIE:牲犠,IKI:域息粋気,IKIDOORI:憤,IKIDOORU:憤,IKIOI:勢,IKIRU:活,IKOI:憩,IKOU:休憩,IKU:育行幾往,IKUSA:師陣兵軍戦,IKUSABUNE:艦,IMA:今,IMADA:未,IMASHIME:警戒,IMASHIMERU:警戒勅,IMASU:在座,IMO:妹芋,IMOUTO:妹,IMU:忌,IN:音飲院因陰印引員姻韻均隠院,INA:否,INAKA:郊,INAMU:否,INAYA:不,INAZUMA:電,INE:稲,INISHIE:往古,INOCHI:命,INOFU:胃,INORI:祈,INORU:祈,INU:犬,INUI:乾,IOU:硫,IRERU:容納内,IRIE:湾,IRO:色,IRODORI:彩,IRODORU:彩,IRORI:炉,IRU:入要居射鋳内,ISAGYOI:潔,ISAMASHII:勇,ISAMU:勇,ISAO:功績閥勲,ISARU:漁,ISHI:石,ISHIBUMI:碑,ISHIZUE:礎,ISOGASHII:忙,ISOGU:急,ITA:板版,ITADAKI:頂,ITADAKU:頂,ITAI:痛,ITAMI:痛,ITAMU:痛傷悼惨,ITARI:至,ITARU:造到格至戻,ITASU:輸致効,ITAWARU:労,ITAZURANI:徒,ITO:糸,ITOGUCHI:緒,ITOKENAI:稚,ITOMA:暇,ITONAMI:営,ITONAMU:営,ITOSHII:愛,ITSU:一汽失逸迭壱,ITSUKUSHI:厳,ITSUKUSHIMI:慈,ITSUKUSHIMU:慈仁,ITSUTSU:五,ITSUWARI:偽,ITSUWARU:陽誕詐偽矯,IU:道言,IWA:岩,IWANYA:況,IWAU:祝,IYASHII:卑,IYASHIMERU:卑,IYASU:療医,IZANAU:誘,IZUKU:何,IZUKUNSO:安悪,IZUMI:泉," +
                "JA:蛇謝社邪,JAKU:着弱著寂若笛,JI:耳次字二事自時詞除滋慈治持士似地飼寺侍示磁璽仕辞弐児路,JIJI:祖,JIKI:食直,JIKU:逐軸,JIN:甚進人沈陣尋陳神迅仁臣朕刃尽賃妊,JINDATE:陣,JISHAKU:磁,JITSU:日十尼実,JO:女序助除如叙徐,JOKU:辱,JOU:耳停情常場上娘丈誠城成定蒸盛濃紹冗兆貞静状条錠醸譲縄畳浄摂嬢壌剰乗,JOUMAE:錠,JU:樹入就受需授殊訟寿儒従,JUKU:熟塾,JUN:順準遵巡循准純潤殉旬盾,JUTSU:術述,JUU:肉習重十入住汁拾柔集充襲寿銃縦獣渋従," +
                "KA:河掛夏火課花歌加過果家可個下菓貨荷架賀禍嚇科化暇嫁偽誇華何寡佳靴渦和箇稼価仮香日蚊邪箇,KABANE:姓,KABE:壁,KABU:株,KACHI:褐匃徒褐,KADO:角門廉,KAERIMIRU:顧省,KAERU:易換回還替反返復貿帰変,KAESU:反返復,KAETTE:却,KAGAMERU:屈,KAGAMI:鏡鑑,KAGAMU:屈,KAGAYAKI:輝,KAGAYAKU:輝曜,KAGE:景影陰,KAGERU:陰,KAGIRI:限,KAGIRU:限画,KAGU:臭,KAI:街肯掛塊開該話快回灰計海改怪悔解界階械戒概介慨賄拐皆会絵懐届壊匃貝,KAIBAOKE:槽,KAIKO:蚕,KAINA:腕,KAKAERU:抱,KAKAGERU:挑掲,KAKARI:掛,KAKARU:掛架係懸県,KAKAWARU:係拘関渉,KAKEHASHI:桟,KAKERU:掛架欠懸駆県,KAKI:垣塀,KAKOI:圏囲,KAKOMU:囲,KAKOTSUKERU:託,KAKOU:囲,KAKU:角客各格穫嚇較確隔獲核革閣酷郭画覚殻拡書,KAKUREIWA:礁,KAKURERU:匿隠蔵,KAKUSU:秘匿隠,KAMA:窯,KAMAE:構,KAMAERU:構,KAMAU:構,KAME:瓶,KAMI:紙上神皇髪,KAMINARI:雷,KAMOSU:醸,KAN:汗甲換完還看減館敢幹間管喚監慣冠乾環官感患貫艦款干寒刊限簡漢緩甘憾堪閑肝棺勘鑑陥関観缶紺歓巻寛勧,KANADERU:奏,KANAME:要,KANARAZU:必,KANASHII:悲哀,KANASHIMI:悲,KANASHIMU:悲,KANAU:適協,KANBASHII:芳,KANE:鐘金,KANERU:該兼摂,KANETE:兼,KANGAE:考,KANGAERU:校考案勘,KANGAMIRU:鑑,KANJIRU:感,KANMURI:冠弁,KANNUKI:閣関,KANO:彼,KANOTO:辛,KAO:顔,KAORI:香芳薫,KAORIGUSA:薫,KAORU:薫,KARA:空漢唐殻,KARADA:体,KARAI:辛,KARAKURI:機枢,KARAMU:絡,KARASU:枯,KARAUTA:詩,KARE:彼,KARERU:枯,KARI:田苗借債猟狩権刈仮,KARINI:仮,KARIRU:借仮,KARONJIRU:軽,KAROYAKA:軽,KARU:穫駆猟狩刈,KARUI:軽,KASA:傘層,KASANARU:層,KASANE:襲,KASANERU:重複累畳,KASE:校械,KASEGU:稼,KASHI:菓,KASHIGU:炊,KASHIKOI:賢,KASHIRA:頭,KASU:貸,KASUKA:微幽,KASUMETORU:抄,KATA:片方象形肩模型潟,KATACHI:容像形状,KATADORU:像象肖,KATAI:堅固硬難確,KATAJIKENA:辱,KATAKI:敵,KATAKU:堅,KATAKUNA:頑,KATAMARI:塊団,KATAME:固,KATAMERU:固,KATAMINI:迭,KATAMUKERU:傾,KATAMUKU:傾,KATANA:刀,KATARU:談語拐,KATAWARA:傍側,KATAYORU:偏,KATE:糧,KATSU:喝害割活合括越轄褐滑渇匃勝克且,KATSUGU:担,KAU:交畜買牧飼,KAWA:河皮側革川,KAWAKASU:乾,KAWAKI:渇,KAWAKU:乾燥渇,KAWARU:換替化代逓迭変,KAYOU:通,KAZARI:飾,KAZARU:文飾,KAZE:風,KAZOERU:算計数,KAZU:算員数,KAZUTORI:策,KE:家化懸嫁華気仮毛,KEDAMONO:獣,KEGARERU:汚,KEGASU:汚,KEI:結鏡景計形兄驚敬慶警境係型刑競傾京系契茎憩径鶏軽蛍継経渓携掲恵啓,KEKI:激劇撃喫,KEMISURU:閲,KEMONO:獣,KEMUI:煙,KEMURI:煙,KEMURU:煙,KEN:身見件現暖堅健間肩乾研建遣謙懸券兼賢嫌憲閑繭犬軒玄献験顕険陥関絹県権検巻圏剣倹,KERAI:臣,KESHIKI:景,KESU:消,KETSU:潔結血決欠穴傑掲,KEWASHII:阻崎険,KEZUME:距,KEZURU:殺刊削,KI:枝起記期幾己喜汽欺季危騎貴規紀居寄希奇機棋旗揮鬼基飢輝軌棄示既器肌祈忌虫机崎岐企碁犠気戯帰姫樹木寸黄,KIBISHII:緊酷厳,KICHI:吉,KICHIGAI:狂,KIERU:消,KIITO:純,KIJI:素,KIKOE:聞,KIKOERU:聞,KIKU:菊畜蓄利聞聴効,KIKUNOHANA:菊,KIMARU:決,KIMERU:決,KIMI:公王后皇君侯,KIMO:肝胆,KIMONO:服,KIN:近今斤緊勤金菌禁訓筋京琴謹襟吟均軽,KINOE:甲,KINOKO:菌,KINOTO:乙,KINOU:昨,KINU:絹,KIRAU:嫌,KIRE:片切,KIRI:霧切雰,KIRU:衣服着被切刃伐,KISAKI:后妃,KISHI:涯岸,KISOU:競,KITA:北,KITAERU:段鍛,KITANAI:汚,KITARU:来,KITSU:吉詰喫,KIWA:際,KIWAMARU:極窮究谷,KIWAMERU:極窮究,KIYOI:清,KIYOMERU:清,KIZAHASHI:階陛,KIZAMI:刻,KIZAMU:刻刊契,KIZASHI:幾朕兆,KIZASU:兆,KIZU:傷創,KIZUKU:城築,KO:火故己家去個鼓固護湖呼古許枯互顧雇弧誇庫孤虚箇拠戸粉小子個箇児," +
                "KOBAMU:拒,KOBORERU:零,KOE:肥声,KOERU:肥越超肪,KOGASU:焦,KOGERU:焦,KOGOERU:凍,KOI:請濃恋,KOINEGAU:希庶,KOISHII:恋,KOKO:是,KOKONOTSU:九,KOKORO:情心意精,KOKOROMIRU:課試,KOKOROYOI:快,KOKOROZASHI:志,KOKOROZASU:志,KOKU:角石可穀刻告克谷酷国黒殻扱,KOMAKAI:細,KOMARU:困,KOMAYAKA:濃,KOME:米,KOMI:込,KOMICHI:径,KOMO:薦,KOMU:込,KON:根近今金禁混困建懇筋恨婚墾魂昆卵献芸紺紺,KONA:粉,KONO:是,KONOMU:好楽,KOORI:郡氷,KOORU:凍,KORASHIMERU:懲,KORASU:懲凝,KORE:時是維唯諸,KORIRU:懲,KOROBU:転,KOROGARU:転,KOROMO:衣,KOROSU:殺殊,KORU:凝,KOSHI:腰,KOSO:社,KOSU:越超,KOTAE:答,KOTAERU:答応,KOTO:故事琴言殊異,KOTOBA:詞語言辞,KOTOBUKI:寿,KOTOGOTOKU:尽,KOTOHOGU:寿,KOTOJI:柱,KOTONARU:異,KOTONI:特,KOTOSARANI:故,KOTOTOSURU:事,KOTOWARI:理,KOTOWARU:謝辞断,KOTSU:掘骨滑,KOU:肯橋香紅甲句高行興校教向口功公光候後工好交郊耕港厚硬康巧考格更告慌鋼購綱抗孝孔后項攻幸較講脅拘坑降荒航耗稿皇溝仰構洪江控豪衡酵茎絞拷峡貢侯区黄鉱覚横恒広岬効請講神恋匃,KOUBE:頭元首,KOUMURU:被,KOWAI:剛怖,KOWARERU:壊,KOWASU:壊,KOYASU:肥,KOYOMI:暦,KOZORU:挙,KOZUE:標,KU:紅句九口工休苦具久供拘拒庫貢遇区駆娯,KUBARU:配,KUBI:首,KUBOMI:凹,KUBOMU:凹,KUCHI:口,KUCHIBIRU:唇,KUCHIRU:朽,KUDA:管,KUDAKU:砕,KUDAMONO:果菓,KUDAN:件,KUDARI:件,KUIRU:悔,KUJIKU:折,KUJIRA:鯨,KUKI:茎,KUKURI:括,KUKURU:括,KUMA:曲奥,KUMI:隊組,KUMIAI:社,KUMIHIMO:組,KUMISURU:与,KUMO:雲,KUMORI:曇,KUMORU:曇,KUMU:組酌,KUN:訓軍輝君郡群薫勲,KUNI:邦国,KURA:座倉庫蔵,KURABERU:比校方較,KURAI:位暗盲慌陰夢幽,KURAISURU:位,KURASU:暮,KURAU:食,KURE:暮晩呉,KURENAI:紅,KURERU:暮呉,KURO:畔玄黒,KUROGANE:鉄,KUROI:黒,KURU:来繰,KURUMA:車,KURUSHII:苦,KURUSHIMU:苦困弊厄,KURUU:狂,KURUWA:郭,KUSA:草,KUSABI:轄,KUSAGIRU:農芸,KUSAI:臭,KUSANOKOU:芸,KUSARI:鎖,KUSARU:腐,KUSAYOMOGI:薦,KUSE:癖,KUSHI:奇,KUSURI:薬,KUSUSHI:医,KUTSU:掘屈堀靴履,KUTSUGAESU:傾覆,KUTSUROGU:寛,KUU:空食喫,KUWA:桑,KUWADATE:企,KUWADATERU:企,KUWAERU:加尚,KUWAETE:加,KUWASHII:細詳精委,KUWAWARU:加,KUYAMU:悔,KUZURERU:崩堕,KUZUSU:崩堕,KYA:脚,KYAKU:客格脚却,KYO:車去居許距巨拒虚据挙拠,KYOI:浄,KYOKU:極曲局獄革,KYOU:橋香興給校教強向叫共交鏡招兄驚敬慶孝響警疑況恐境供享脅胸競恭京狂矯凶絞狭挟峡協郷軽経県暁,KYUMI:弧,KYUU:九給級球畜吸休救急求久臭窮究脅糾宮及泣朽弓丘旧," +
                "MA:麻馬摩磨魔真間,MABOROSHI:幻,MACHI:街坊町,MADO:窓,MADOI:惑,MADOU:迷惑,MAE:前,MAGAI:紛擬,MAGAKI:藩,MAGARU:曲,MAGERU:曲,MAGIRERU:紛,MAGO:孫,MAGOKORO:忠肺衷,MAI:米妹埋媒枚毎売舞,MAINAU:賄,MAIRU:参,MAJIERU:雑,MAJIRU:錯交混雑,MAJIWARU:接交参際,MAKANAI:賄,MAKANAU:賄,MAKARU:罷,MAKASERU:信任,MAKERU:負,MAKI:牧,MAKIMONO:軸,MAKOTO:真信誠款,MAKOTONI:涼真誠,MAKU:幕膜膜巻,MAMA:継,MAME:豆,MAMIERU:見謁,MAMIRERU:塗,MAMONO:魔,MAMORI:衛守,MAMORU:護衛守,MAN:慢漫満万,MANABIYA:塾,MANABU:学,MANAKO:眼目,MANEKI:招,MANEKU:招,MANUKARERU:免,MARE:希,MAROUDO:客賓,MARU:円,MARUI:丸団円,MARUMERU:丸,MARUTA:材,MASA:正,MASANI:多適将,MASARU:勝多賢,MASU:升字益滋倍斗枡増,MASUMASU:益滋,MATA:又還復,MATATAKI:瞬,MATATAKU:瞬,MATO:的侯,MATOU:絡,MATSU:抹末松待需遅,MATSURI:祭,MATSURIGOTO:政,MATSURU:郊祭,MATTAI:完全,MATTAKU:全,MATTOUSURU:完全,MAU:舞,MAWARI:周,MAWARU:回,MAWASU:回,MAYOI:迷,MAYOU:迷,MAYU:繭,MAZARU:混,MAZERU:混剤,MAZU:先,MAZUSHII:貧,ME:米馬女芽雌目奴,MEAWASERU:妻,MEDERU:愛,MEETORU:米,MEGUMI:潤恵,MEGUMU:芽恩恵,MEGURASU:運,MEGURU:週還運般巡環周旋転,MEI:明名命迷鳴盟銘,MEKURA:盲,MEMORI:度,MEN:面免綿,MESHI:飯,MESU:雌召徴,METSU:滅,MEZURASHII:奇珍,MI:味美未魅身子実,MICHI:路道途術軌倫径,MICHIBIKI:導,MICHIBIKU:道導,MICHIRU:充満実,MIDARERU:濫乱,MIDARI:漫妄,MIDARINI:漫濫妄,MIDASU:乱,MIDORI:緑,MIERU:見,MIGAKU:研磨,MIGI:右,MIJIKAI:短,MIJIME:惨,MIKADO:帝,MIKI:幹,MIKOTO:命,MIKOTONORI:詔勅,MIMI:耳,MIN:民敏眠,MINA:皆,MINAMI:南,MINAMOTO:源,MINASHIGO:孤,MINATO:港,MINE:峰,MINIKUI:醜,MINORI:稼,MINORU:年実,MIRU:見看相監察視診督省観覧,MISAKI:岬,MISAO:操節,MISASAGI:陵,MISE:店舗厘,MITABI:三,MITAMAYA:寝,MITASU:充満,MITOME:認,MITOMERU:認,MITSU:密三参,MITSUGI:租税賦貢,MITSUGU:貢,MIYA:宮,MIYABIYAKA:雅,MIYAKO:師都府京,MIZO:溝,MIZU:水,MIZUKARA:親身自,MIZUKE:汽,MIZUMORI:準,MIZUUMI:湖,MO:母茂模貿募畒最喪藻,MOCHI:望持,MOCHIIRU:用庸,MODASU:黙,MODOSU:戻,MOERU:然燃炎,MOGASA:痘,MOGURU:潜,MOKU:木墨牧目黙,MOMO:桃百,MON:門問文紋聞,MONBEYA:塾,MONME:匁,MONO:物者,MONOIMI:斎,MONONOKE:魅,MONOSASHI:尺,MOPPARA:純専,MORASU:漏,MORERU:漏,MORI:森守,MORO:諸,MOROMORO:庶,MORU:盛漏,MOSHI:設即,MOSHIKUHA:若,MOTENASU:遇,MOTO:元本下許原質基素資酵旧,MOTOI:基,MOTOMERU:要求需索,MOTORU:左戻,MOTOZUKU:基,MOTSU:物有持,MOTTE:用以将,MOTTOMO:最,MOU:帽毛忙盲猛亡網望耗妄盟,MOUKERU:設,MOUSU:白申啓,MOYASU:燃,MOYOOSHI:催,MOYOOSU:催,MOYOU:紋,MU:舞霧夢謀務無矛武,MUBE:宜,MUCHI:策囲,MUDA:冗,MUGI:麦,MUGOI:酷,MUKAERU:迎逆,MUKASHI:昔,MUKAU:向対,MUKO:婿,MUKU:向,MUKUI:酬,MUKUIRU:報酬,MUNASHII:虚,MUNE:極宗胸旨棟,MURA:村党,MURAGARU:群,MURASAKI:紫,MURASU:蒸,MURERU:群,MURO:室,MUSHI:虫,MUSHIRO:席寧,MUSU:蒸,MUSUBI:結,MUSUBU:結締,MUSUME:女娘嬢,MUTABI:六,MUTSU:六,MUZUKASHII:難,MYAKU:脈,MYOU:明名苗命妙銘皿猫," +
                "NA:納菜名,NADA:洋,NADO:等,NAE:苗,NAGAI:長永,NAGAME:眺,NAGAMERU:眺詠,NAGARE:流,NAGARERU:流泌,NAGASU:流,NAGEKI:嘆,NAGEKU:慨嘆,NAGERU:投,NAGOMU:和,NAGOYAKA:和,NAGURU:殴,NAGUSAMERU:慰,NAGUSAMI:慰,NAGUSAMU:慰," +
                "NAI:内微亡無,NAJIRU:詰,NAKA:中仲,NAKABA:半央,NAKABASURU:半,NAKADAKA:隆,NAKAMA:党,NAKARE:無,NAKI:泣,NAKOUDO:媒,NAKU:鳴吟泣,NAKUNARU:亡,NAMAKERU:怠,NAMARI:鉛,NAMERAKA:滑达,NAMI:浪並波,NAMIDA:涙,NAN:男軟難南,NANAME:斜,NANATABI:七,NANATSU:七,NANI:甚何,NANNANTOSU:垂,NANORU:名,NANZO:害底何寧,NAO:猶,NAOI:直縮,NAORU:治,NAOSU:直,NARABERU:比方並配,NARABINI:並,NARABU:麗比配併双対,NARAI:習,NARASU:慣鳴,NARAU:習倣閑効,NARAWASHI:慣俗,NARERU:慣,NARU:造成鳴,NASAKE:情,NASU:作為成,NATSU:夏,NATSUKU:懐,NAWA:索縄,NAYAMASERU:悩,NAYAMI:悩,NAYAMU:悩,NAZORAERU:准擬,NAZUKERU:名,NAZUMU:泥," +
                "NE:根音値,NEBARU:粘,NECHI:熱,NEGAI:願,NEGAU:願尚,NEGIRAU:労,NEI:寧,NEKO:猫,NEMURI:睡眠,NEMURU:睡眠,NEN:年軟念然粘燃,NENGORO:懇,NENJIRU:念,NERIGINU:練,NERU:練寝錬,NETSU:熱,NI:二仁尼弐児荷丹,NIARAZU:不,NIBUI:鈍,NIBURU:鈍,NICHI:日,NIERU:煮,NIGAI:苦,NIGERU:逃北,NIGIRI:握,NIGIRU:握,NIGORI:濁,NIGORU:濁,NIGOSU:濁,NII:新,NIJIMU:泌,NIKU:肉辱,NIKUI:憎,NIKUMU:疾憎醜悪,NIKUSHIMI:憎,NIN:認人任忍仁妊,NINAU:荷任担,NIOI:臭匂,NIOU:匂,NIRU:煮熟似肖,NISE:偽,NISHI:西,NIWA:庭廷,NIWAKA:卒,NIWATORI:鶏,NO:野,NOBASU:伸延,NOBERU:序述演展陳叙,NOBIRU:伸展申延,NOBORU:升上登騰昇,NOCHI:後,NOGARERU:逃,NOGASU:逃,NOGI:秒,NOKI:宇軒,NOKORU:残,NOKOSU:遺残,NOMI:耳,NOMU:飲喫,NON:暖,NORI:法規紀準象律刑範典則憲儀式,NORITO:祝,NORU:騎載宣搭乗,NOSERU:載搭駄乗,NOTAMAU:宣,NOTTO:節,NOTTORU:法模則式,NOU:農能濃納脳悩,NOUMISO:脳,NOZOKU:除,NOZOMI:望,NOZOMU:臨望," +
                "NU:怒奴,NUGERU:脱,NUGU:脱,NUIME:縫,NUKERU:脱,NUKU:抽抜,NUMA:沼,NUNO:布,NUNOKO:褐,NURERU:需,NURU:塗,NUSA:幣,NUSHI:主,NUSUMI:盗,NUSUMU:窃盗,NUU:縫,NYAKU:弱若,NYO:女如,NYOU:女娘尿寧,NYUU:入柔乳," +
                "O:汚悪尾小雄緒,OBI:帯,OBIRU:帯,OBOERU:憶覚,OBORERU:没,OBYAKASU:脅,OCHI:越遠,OCHIIRU:陥,OCHIRU:落零墜堕,ODAYAKA:妥穏,ODOKASU:脅,ODORI:踊,ODOROKASU:驚,ODOROKU:驚,ODORU:跳躍踊,ODOSU:嚇威脅,OERU:終,OGAMU:拝,OGARA:蒸,OGINAU:補,OGORU:慢泰," +
                "OGOSOKA:荘厳,OI:老,OIRU:老,OJI:叔,OJIRU:怖,OKA:塔陸丘陵,OKASU:犯干冒侵,OKE:槽,OKI:沖,OKINA:翁,OKIRU:起興,OKITE:法,OKONAU:行,OKORU:起興怒発,OKOSU:興,OKOTARU:慢惰怠,OKU:屋億憶錯居置措奥,OKURERU:後遅,OKURI:送,OKURU:送贈輸帰,OMI:臣,OMO:面主,OMOI:重想意思,OMOMUKI:情趣況概,OMOMUKU:趣赴,OMOMURO:徐,OMONPAKA:虞慮,OMORI:錘権,OMOTE:面表,OMOU:想以念意思憶懐,ON:園音遠温飲陰恩隠穏御,ONAJI:同,ONI:鬼,ONNA:女婦,ONO:斤,ONONOKU:戦,ONOONO:各,ONORE:己,ONOZUKARA:自,OOI:多覆衆,OOINI:大,OOKII:大巨泰,OOMUNE:率概,OOOBI:紳,OOSE:命仰,OOU:被幕冒覆,OOYAKE:公官,OOZARA:盤,OOZUTSU:砲,ORERU:折,ORI:機,ORIRU:降,OROKA:愚痴,OROSHI:卸,OROSU:卸,ORU:居織折処,OSA:長師伯令,OSAE:鎮,OSAERU:押抑尉制圧,OSAMARU:治収,OSAMERU:易領紀理略治攻統修納御乱蔵摂扱収,OSANAI:幼稚,OSHI:押,OSHIE:教訓徳,OSHIERU:教訓,OSHIHAKARU:億,OSHIHIRAKU:排,OSHII:惜,OSHIMU:愛惜,OSHITE:推,OSOI:遅晩,OSORE:恐虞,OSORERU:恐怖,OSOROSHII:恐,OSOU:襲,OSU:推雄押,OTO:乙音,OTOKO:男子夫郎,OTOROERU:衰,OTORU:劣,OTOSHIIRERU:陥,OTOSU:落,OTOUTO:弟,OTOZURERU:訪,OTSU:乙,OTTO:夫,OU:往王央凹翁皇押殴欧区黄横桜応奥亜追生逐負,OUBUNE:舶,OUGI:扇,OUMIZU:洪,OUSHI:特,OWARU:了終卒,OYA:親,OYOBI:及,OYOBOSU:及,OYOBU:及逮,OYOGU:泳,OYOSO:凡," +
                "PENSU:片,PONDO:封," +
                "RA:果羅裸等,RAI:雷類礼来頼瀬戻,RAKU:落絡酪楽,RAN:浪欄濫卵乱覧,REI:麗冷零鈴領列例令励礼霊隷涙戻,REKI:歴暦,REN:練連廉恋錬,RETSU:裂烈列例劣,RI:麗裏理利離履吏里痢,RICHI:律,RIKI:力,RIKIMU:力,RIKU:六陸,RIN:林鈴輪臨論倫隣厘,RITSU:立律率,RO:路露炉,ROKU:角六陸慮録緑,RON:論,ROU:老浪糧朗廊漏郎楼竜滝労,RU:留流,RUI:雷累類涙塁塁,RYAKU:略歴,RYO:旅虜慮録,RYOKU:力緑,RYOU:涼了漁鈴領良量料糧令療寮僚陵霊竜猟両,RYUU:留粒柳立流隆硫竜," +
                "SA:茶左再作鎖差詐衰唆佐砂査早狭,SABAKU:裁劾,SABI:寂,SABISHII:寂,SABURAU:候侍,SACHI:幸,SADAMARU:定,SADAME:定,SADAMERU:定論断,SAEGIRU:遮,SAGA:性,SAGASU:探捜,SAGERU:提,SAGURU:探,SAI:菜採細彩西才再最殺栽催財裁災妻載罪切祭際責債撮宰粋砕済歳斎斉,SAIWAI:福幸祥祉,SAKA:坂,SAKAE:栄,SAKAERU:栄,SAKAI:封境界域,SAKAN:盛典目壮属史,SAKANA:魚,SAKARAU:逆,SAKARU:盛,SAKASAMA:倒,SAKAZUKI:杯爵,SAKE:酒,SAKEBU:叫号,SAKERU:避裂爆,SAKI:先崎咲,SAKINI:向郷,SAKINJIRU:先,SAKU:昨錯作冊索策削酢搾割裂決析咲,SAKURA:桜,SAMA:態様,SAMASU:覚,SAMATAGERU:妨,SAMERU:冷,SAMUI:寒,SAMURAI:士侍,SAMUSA:寒,SAN:算山三傘散選参酸杉残惨産賛蚕桟,SANE:核,SARA:更皿,SARU:去申猿,SASAERU:柱支,SASHIHASAMU:挿,SASHIWATASHI:径,SASOU:誘,SASU:指刺射差挿,SASURU:擦,SATO:落里郷,SATOI:巧敏哲,SATORI:悟,SATORU:解悟覚暁,SATOSU:諭,SATOU:糖,SATSU:刷早擦冊殺察札撮,SAWA:沢,SAWAGASHII:騒,SAWAGU:騒,SAWARU:障触,SAZUKARU:授,SAZUKERU:授,SE:世勢施背畝畒瀬,SEBAMERU:狭,SECHI:節察設,SEI:晴姓青細西清正星情請生井誠整成逝盛牲聖精政性世省勢誓婿征証静製声制済浄歳斉背,SEKI:隻石尺刺借惜績籍積適射跡席寂夕責斥析昔拓赤潟席関,SEMAI:狭,SEMARU:薄迫促,SEME:責,SEMERU:攻責数譲,SEN:船洗扇山全先還前鮮漸染仙千選線宣遷旋泉践繕占潜浅川薦銭銑繊桟栓戦専,SENNIN:仙,SENNOKI:栓,SENTO:仙,SERU:競,SETSU:接舌雪節準殺逝折切設契窃拙説摂,SEZU:不,SHA:煮車遮借謝社射且斜捨者卸赦邪砂予写舎,SHAKU:石尺借惜籍跡析爵酌昔赤釈勺簿勺,SHI:食枝紙司次指師四喜事自時是子刺詞止試死伺詩織積私滋志識視思差始士使飼雌肢寺堤賜姿示磁資支施脂旨誌紫至諮芝祉矢璽漬仕辞氏史市糸歯姉嗣,SHIAWASE:幸,SHIBA:芝,SHIBARAKU:少暫,SHIBARU:累縛,SHIBORU:絞搾,SHIBU:渋,SHIBUI:渋,SHICHI:七質,SHIGERU:茂繁滋,SHIGESHI:繁密,SHIIRU:強,SHIITAGERU:虐,SHIKAREDOMO:然,SHIKARU:喝,SHIKASHI:併,SHIKASHITE:然,SHIKI:色織職識式敷,SHIKIRI:閑,SHIKIRINI:連頻,SHIKIRU:局,SHIKU:布如頒施敷舗,SHIMA:島州,SHIMARU:締,SHIMERU:閉締絞湿占,SHIMESHI:示,SHIMESU:示呈湿観,SHIMIRU:染,SHIMO:下霜,SHIMOBE:僕隷,SHIN:親甚深進身請真新心信浸針辛沈伸参震森振神診慎迅薪申紳侵審臣津唇寝薦娠,SHINA:級品科階,SHINAYAKA:繊,SHINGARI:殿,SHINGI:軸,SHINOBI:忍,SHINOBU:忍,SHINOGU:陵,SHINU:死没,SHIO:潮塩,SHIOKI:罰刑,SHIRABEGA:劾,SHIRABERU:調検査,SHIRAGEYONE:精,SHIRASERU:知報,SHIRIZOKERU:退斥却,SHIRIZOKU:退却,SHIRO:白城代,SHIROGANE:銀,SHIROGINU:素,SHIROI:白,SHIRU:知汁察識液,SHIRUSHI:記首印識標章症璽験徴,SHIRUSU:記紀載志識譜署款誌銘録,SHISHI:肉,SHITA:下舌,SHITAGAERU:従,SHITAGAU:服伏順遵陪賓循若殉儒随隷従,SHITASHII:親,SHITATAKA:健,SHITATAMERU:認,SHITATARI:滴,SHITATARU:滴,SHITAU:慕,SHITSU:七室疾失質漆執湿実,SHITSURAERU:設,SHIZUKA:間閑禅静,SHIZUKU:滴,SHIZUMARU:鎮静,SHIZUMERU:沈鎮静,SHIZUMU:沈没,SHO:煮暑野助初所阻組且署礎緒庶諸書処,SHOKU:食色植足織側職識即飾殖嘱属式触続,SHOU:姓青葉唱升勝笑清正星常少向像請生小上湯松掌抄井鐘洋招商傷象相匠衝箱牲賞詳聖精消政性章症宵焦召省承尚紹削障祥晶詔訟肖礁硝沼挟償証昭昇彰床称照装将声荘縦粧焼渉様従奨咲乗,SHU:走種手趣取主珠首酒輸修株終殊舟枢朱衆属守数狩,SHUKU:祝叔縮宿淑粛,SHUKUBA:郵,SHUN:春順遵迅准純俊瞬旬,SHUTSU:出,SHUU:秋週習就祝拾受臭愁首集宗周充修襲醜秀崇終宿酬囚執舟州寿衆銃狩収," +
                "SO:錯想粗初所阻租訴組塑礎素措祖疎,SOBAMERU:側,SODATERU:育,SODATSU:育,SOE:添副,SOERU:添,SOGU:殺,SOKO:底,SOKONAU:害賊損毒虐残,SOKONERU:損,SOKU:足趣息側測速即束促則触,SOMARU:染,SOMERU:染,SOMUKU:倍背畔,SON:寸村損尊孫存,SONAE:具備供,SONAERU:具備供,SONAWARU:備,SONO:園該,SORA:空天宙,SORE:夫,SOREGASHI:某,SORERU:非逸,SOROERU:剤,SOROU:斉,SORU:反,SOSHIRU:刺,SOSOGU:注,SOSONOKASU:唆,SOTO:外,SOTSU:率帥卒帥,SOU:操掃送草早走想窓層趣相贈箱宗燥喪倉遭桑承奏創葬族霜藻槽曹僧彰壮双争装将騒荘臓繰総滝捜挿扱巣奨増添傍沿副,SOUROU:候,SOZORONI:漫," +
                "SU:子主素州寿守数酸州酢巣,SUBE:術,SUBERU:部統滑达総,SUBETE:都凡総,SUDAMA:魅,SUDENI:業既,SUE:季標末委陶据,SUERU:据,SUGATA:姿,SUGI:杉,SUGIRU:過,SUGURERU:優傑俊卓,SUI:吹睡水出推衰垂遂炊帥随髄錘酔粋穂剤酸,SUJI:線理統脈筋条,SUKASU:透,SUKE:助介佐,SUKI:銭,SUKOSHI:少,SUKOYAKA:健,SUKU:好透,SUKUI:救,SUKUNAI:少鮮寡,SUKUU:救済巣,SUMAI:堂,SUMASU:澄,SUMAU:宅,SUMERAGI:皇,SUMI:角墨炭澄隅,SUMIYAKA:速,SUMU:住澄済,SUN:寸,SUNA:砂,SUNADORI:漁,SUNADORU:魚漁,SUNAHARA:漠,SUNAO:順,SUNAWACHI:便即則,SURU:刷擦抹摩,SURUDOI:利鋭,SUSABI:遊,SUSUGU:雪,SUSUKI:薄,SUSUMERU:進享奏薦奨勧,SUSUMU:進前漸,SUTARERU:替廃,SUTARU:廃,SUTERU:遺棄捨撤釈,SUU:足崇枢数吸,SUWARU:座,SUZU:鈴,SUZUSHII:涼," +
                "TA:茶池太大多他妥駄田,TABA:束,TABANERU:束,TABERU:食,TABI:旅度,TACHI:达性,TACHIDOKORO:立,TADA:第但唯,TADACHINI:直,TADASHI:但,TADASHII:正貞,TADASU:正規格政糾訂,TADAYOU:漂,TAE:妙,TAERU:勝任耐禁堪絶,TAGAI:互差,TAGAINI:逓,TAGAU:錯距差違,TAGAYASU:農耕,TAGUI:匹偶例醜類倫双,TAGURU:降,TAGUU:匹,TAI:追隊太大袋替退態待耐帝台代怠逮貸滞体胎泰达駄鋭邸脱帯対,TAIRA:平壇,TAIRAGERU:成,TAKA:額,TAKADONO:堂閣楼,TAKAI:高隆崇,TAKAMARU:高,TAKARA:貨財幣宝,TAKASA:高,TAKATSUKI:豆,TAKE:竹丈岳,TAKERU:長,TAKESHI:健猛威武,TAKI:滝,TAKIGI:薪,TAKU:摘度宅託濯拓卓沢択炊,TAKUMI:工巧匠,TAKUWAE:蓄,TAKUWAERU:畜蓄貯,TAMA:球珠玉丸霊弾,TAMAGO:卵,TAMAKI:環,TAMAMONO:賜,TAMASHII:神魂,TAMATAMA:偶遇,TAMAU:給賜,TAMAWARU:賜,TAME:為,TAMERU:矯,TAMESHI:例,TAMESU:試験,TAMI:民,TAMOTSU:有保存,TAMURO:屯,TAMUROSURU:屯,TAN:短談段反但誕淡探端炎炭壇堪鍛曇胆嘆丹担弾単,TANA:店架棚閣桟,TANAGOKORO:掌,TANATSUMOTSU:穀,TANE:種,TANI:谷渓,TANOMU:負嘱頼,TANOSHII:愉楽,TANOSHIMU:愉宴楽娯,TAORERU:倒,TAOSU:倒,TARAI:盤,TARASU:垂,TARERU:垂,TARIRU:足,TASHIKA:確,TASHIKAMERU:確,TASSURU:达,TASU:足,TASUKE:援佐,TASUKERU:左右助相扶翼質援介佐賛,TATAERU:賛,TATAKAI:闘,TATAKAU:闘戦,TATAKU:殴,TATAMI:畳,TATAMU:畳,TATE:館盾縦,TATEISHI:碑,TATEITO:経,TATEMATSURU:奉献,TATERU:樹植立建,TATOERU:例,TATOI:借,TATSU:達达起立裁殊製断絶竜,TATTOBU:尊宗崇尚,TATTOI:貴尊,TAWAMURE:戯,TAWAMURERU:戯,TAWARA:俵,TAYASU:絶,TAYORI:便信頼,TAYORU:頼,TAZUNERU:尋討原訪,TAZUSAERU:携,TE:手,TEASHI:肢,TEGATA:券,TEI:丁停低打弟亭頂替底提定艇抵庭帝程堤訂呈逮締体貞廷偵达灯錠邸逓聴町庁,TEKI:的滴敵摘適躍弔笛嫡,TEN:田店電添展殿鎮典天点転蚕厘伝,TERA:塔寺坊,TERASU:照,TERI:照,TERU:照,TESURI:欄,TETSU:徹窒撤哲鉄迭,TEZUKARA:手,TO:頭都途土度渡塗吐登徒斗図戸,TOBARI:帳,TOBASU:飛,TOBIRA:扉,TOBOSHII:乏,TOBOSO:枢,TOBU:跳飛翌,TODOKE:届,TODOKERU:届,TODOKOORU:滞,TODOKU:達届,TODOMARU:停留住駐,TODOMERU:禁拘駐,TOGA:過科,TOGAME:罰,TOGE:刺,TOGERU:遂,TOGU:研,TOJIITO:編,TOJIRU:封閉,TOKAKI:概,TOKERU:解融溶,TOKI:秋時寸季刻斎,TOKO:常床,TOKORO:所壇処,TOKOSHIENI:永,TOKU:得職毒特督匿貸篤読徳論解釈説訳,TOMARI:泊,TOMARU:留止泊,TOMASU:斗,TOMERU:留止泊,TOMI:富,TOMO:友共伴供僚,TOMOGARA:徒輩曹,TOMONAU:伴,TOMONI:共同与,TOMONISURU:同,TOMU:富,TOMURAU:弔,TON:退純鈍豚屯盾団問,TONAERU:唱称,TONARI:隣,TONARU:隣,TONO:殿,TOO:拾,TOOI:遠悠,TOORI:通,TOORU:通達透融徹,TOOZAKARU:遠,TORAERU:捕拘囚執,TORI:鳥鶏,TORIDE:塁,TORIIRERU:穫,TORIKO:虜,TORO:浄,TORU:操採抄取捕質翻執征撮摂,TOSHI:年敏歳,TOTABI:十,TOTONOERU:整均,TOTONOU:整調,TOTSU:突凸,TOTSUGU:嫁姻帰,TOU:糖逃洞桃冬丁跳答痛倒頭等東道同到痘踏豆童湯島塔刀通討投銅愉登堂統騰凍透挑筒悼納搭陶棟斗唐灯当闘謄読胴稲盗囲党十問訪存諮,TOUGE:峠,TOUTOBU:貴,TOUTOI:貴尊,TOYO:豊,TOZASU:鎖閉,TS:通,TSU:都津,TSUBASA:翼,TSUBO:坪,TSUBONE:局,TSUBU:粒,TSUBUSANI:具,TSUCHI:土地壌,TSUCHIKAU:培,TSUCHIKURE:塊,TSUCHINOTO:己,TSUDOU:集,TSUE:棒策,TSUGAERU:番,TSUGAI:番,TSUGAU:番,TSUGERU:語告詔,TSUGI:次継,TSUGINI:次,TSUGU:次接襲紹続継嗣亜,TSUGUNAI:償,TSUGUNAU:賠償,TSUI:追隊墜錘対,TSUIDE:第秩序叙倫,TSUIDERU:叙,TSUIE:費,TSUIERU:費,TSUINI:了終遂卒,TSUIYASU:費,TSUKA:把柄塚,TSUKAERU:支仕,TSUKAI:使,TSUKAMAERU:捕,TSUKAMATSURU:仕,TSUKANERU:束,TSUKARE:疲,TSUKARERU:罷疲弊労,TSUKASA:司工部職官曹寮宰吏僚,TSUKASADORU:司掌職典宰,TSUKAU:事使遣,TSUKAWASU:遣発,TSUKE:漬,TSUKERU:付漬,TSUKI:月,TSUKIRU:既尽,TSUKU:就着衝築突著即離附付属,TSUKUE:案机,TSUKURI:作,TSUKUROU:繕,TSUKURU:造作為製,TSUKUSU:尽,TSUMA:妻,TSUMABIRAKA:詳審,TSUMAMI:撮,TSUMAMU:撮,TSUMARU:詰,TSUME:甲,TSUMERU:詰,TSUMETAI:冷,TSUMI:罰罪,TSUMISURU:罪,TSUMORU:積,TSUMU:摘積錘,TSUMUGU:績紡,TSUNA:綱維,TSUNAGARI:係,TSUNAGARU:絡,TSUNAGU:維系,TSUNE:常尋雅庸経毎恒,TSUNENI:常恒,TSUNO:角,TSUNORU:募,TSURA:面,TSURAI:辛酸,TSURANARU:麗連綿,TSURANERU:排展列陳羅矢,TSURANUKU:貫,TSURATSURA:熟,TSURERU:連,TSURI:釣,TSURU:釣弔弦,TSURUGI:剣,TSUTAE:伝,TSUTAERU:伝,TSUTANAI:拙,TSUTAWARU:伝,TSUTOME:勤職務役,TSUTOMERU:力勤努勉務劾,TSUTSU:筒砲銃,TSUTSUMI:包防堤,TSUTSUMU:包,TSUTSUSHIMI:慎,TSUTSUSHIMU:慎謹粛斎,TSUU:痛,TSUWAMONO:兵軍,TSUYA:彩,TSUYOI:強剛,TSUYOMARU:強,TSUYU:露,TSUZUKU:続,TSUZUMAYAKA:約倹,TSUZUMERU:約,TSUZUMI:鼓," +
                "U:雨右有羽優宇芋,UBAU:奪,UBENAU:肯諾,UBU:産,UCHI:打家中衷内,UDE:腕,UE:上,UERU:樹種植餓栽飢殖稼,UGOKASU:動,UGOKI:動,UGOKU:動,UI:初憂,UJI:氏,UKABU:浮,UKAGAI:伺,UKAGAU:候伺偵,UKE:受,UKERU:請受享承,UKETAMAWARU:承,UKI:浮,UKU:浮,UMA:午馬,UMAI:甘旨,UMARERU:生産,UMARU:埋,UMAYA:駅,UME:梅,UMERU:埋,UMI:海,UMU:字産," +
                "UN:雲温運韻芸,UNAGASU:趣催促督,UNAJI:領項,UNE:畝畒,UO:魚,URA:裏浦,URAMESHII:恨,URAMI:恨,URAMU:恨憾,URANAI:占兆,URANAU:占,UREE:病,UREERU:憂愁患虞,UREI:憂愁患騒,URERU:熟,URU:得売,URUMU:潤,URUOI:沢,URUOSU:儒沢,URUOU:潤湿,URUSHI:漆,URUWASHII:麗,USHI:牛,USHINAU:失喪逸,USHIO:潮,USUI:涼薄淡,USUKAWA:膜,USUMONO:羅,UTA:唱歌,UTAGAI:疑,UTAGAU:疑嫌,UTAGAWASHI:疑,UTAGE:宴,UTAI:謡,UTAU:唱歌吟詠欧謡,UTENA:台,UTOI:疎,UTSU:通拍打撲討批征殴拷伐撃,UTSUKUSHII:美,UTSURU:移遷映,UTSUSHI:写,UTSUSU:搬抄移遷映写謄,UTSUTSU:現,UTSUWA:器,UTTAE:訴訟,UTTAERU:訴訟,UWAGI:表,UYA:礼,UYAMAU:敬,UYAUYASHII:恭,UZU:渦,UZUMERU:埋," +
                "WA:話和我輪環,WABI:謝,WADACHI:軌,WAI:賄,WAKACHI:段,WAKAI:妙若,WAKAJINI:札,WAKARE:別,WAKARERU:分別派,WAKARU:分,WAKASU:沸,WAKE:訳,WAKERU:分部班別判頒弁,WAKIMAERU:弁,WAKU:惑沸沖枠,WAN:貫腕湾関,WARA:稿,WARABE:童,WARAI:笑,WARAU:笑咲,WARE:我朕余,WARERU:割,WARIAI:率,WARIFU:券符契,WARU:割剖,WARUI:毒凶悪,WASURERU:忘遺,WATA:綿,WATADONO:廊,WATAKUSHI:私,WATARU:渡航渉済,WATASHI:私渡,WATASU:渡,WAZA:工術幹技業芸,WAZAOGI:優俳,WAZATO:態,WAZAWAI:害禍災厄,WAZUKA:財,WAZUKANI:才,WAZURAU:患煩,WAZURAWASE:累,WAZURAWASHI:煩,WAZURAWASU:煩," +
                "YA:野夜邪屋家矢邪,YABURERU:破敗弊,YABURU:破敗壊,YADO:宿,YADORU:宿舎,YAIBA:刃,YAKARA:族属,YAKATA:館,YAKE:宅,YAKI:焼,YAKIMONO:磁,YAKKO:奴,YAKU:約益疫躍役厄訳薬火爆焼,YAKUSHO:府庁,YAKUWARI:署,YAMA:山,YAMAARASHI:豪,YAMAI:病疾,YAMERU:罷休息辞寝,YAMI:暗,YAMOME:寡,YAMU:病住,YANAGI:柳,YANE:屋,YANI:脂,YARU:遣,YASASHII:易優,YASHIKI:第邸,YASHINAI:養,YASHINAU:養畜牧飼,YASHIRO:社,YASUI:康安廉妥泰寧,YASUMU:休息,YASUNJIRU:安保尉,YATABI:八,YATOI:雇,YATOU:雇賃,YATSU:八奴,YATSUGARE:僕,YAWARA:柔,YAWARAGERU:柔,YAWARAGU:調和,YAWARAKA:軟儒,YAWARAKAI:軟柔,YAYA:浸良,YO:預誉余予与夜代世,YOBINA:号,YOBORO:丁,YOBU:呼喚,YOGOSU:汚,YOI:好可良美利慶克義宵吉儀佳淑善酔,YOKO:横,YOKOITO:緯,YOKOSHIMA:違邪,YOKOTAERU:横,YOKOTAWARU:横,YOKU:翼谷億浴抑欲翌克義,YOKUSURU:能,YOME:嫁婦,YOMI:読,YOMIGAERU:活,YOMU:訓詠読,YONE:米,YORI:自由従,YOROI:甲,YOROKOBI:喜,YOROKOBU:喜賀慶台悦説歓,YOROSHII:宜,YOROZU:万,YORU:寄夜由因依託隠縁拠,YOSE:寄,YOSERU:寄,YOSHI:由,YOSHITOSURU:義,YOSOOI:装粧,YOSOOU:装粧,YOTABI:四,YOTSU:四,YOTSUGI:嫡,YOTTE:因,YOU:羊養陽葉容要用腰幼洋影詳永映擁揚陶窯溶曜庸踊謡縄様桜栄揺応酔,YOUYAKU:漸,YOWAI:年弱歳歯,YOWAISURU:歯,YOWAMARU:弱,YOWARU:弱,YU:遊油由愉輸癒裕諭湯,YUAMI:浴,YUBARI:旋,YUBI:指,YUDANERU:委,YUE:故,YUENI:以,YUGE:汽,YUI:由遺維唯,YUKA:床,YUKASHII:床,YUKI:雪,YUKU:行往逝適如征,YUME:努夢,YUMEMIRU:夢,YUMI:弓,YURERU:揺,YURUI:緩,YURUMU:緩,YURUSU:容免許放赦釈聴縦,YURUYAKA:緩寛,YUSUBURU:揺,YUSURU:揺,YUTAKA:裕豊,YUU:遊油右友又有幼勇由郵憂誘裕雄優融悠幽猶結夕,YUUBE:夕,YUZURU:禅譲," +
                "ZA:座,ZAE:才,ZAI:才在材財罪斉剤,ZAMA:様,ZAN:漸暫残惨,ZATSU:雑,ZE:是,ZEI:税誓説,ZEN:全前漸軟然燃繕禅善銭,ZENI:泉幣銭,ZETSU:熱舌絶,ZOKU:賊俗族属続,ZON:存,ZOU:造像象贈憎雑蔵臓増,ZU:頭途豆図,ZUI:遂随髄";
            // Entries are added in string order, so the final array keeps the table order that the
            // prefix search depends on.
            var kanjiMappings = new List<KeyValuePair<string, string>>();
            // The string has no trailing comma, so splitting yields no empty entry; an entry
            // without a colon would make parts[1] throw IndexOutOfRangeException during
            // construction.
            foreach (var mapping in kanji.Split(','))
            {
                // Splits an entry such as "A:雅亜" into the reading "A" and the kanji run "雅亜".
                var parts = mapping.Split(':');
                // The key is the reading and the value is the whole run of kanji;
                // HandleSelectTextMapping later splits the run into one candidate per character.
                kanjiMappings.Add(new KeyValuePair<string, string>(parts[0], parts[1]));
            }

            // Stored as an array because the table is only read and searched in order after
            // construction.
            _kanjiDictionary = kanjiMappings.ToArray();

            #endregion KANJI dictionary.

            #region KATAKANA dictionary.

            // The katakana table is written kana first and romaji second, the reverse of the kanji
            // table. Several spellings lead to the same kana: hu and fu, shi and si, xa and la, n
            // and nn. Small kana use an x or l prefix, and a doubled consonant such as kka
            // produces the small tsu followed by the kana.
            const string katakanaMappings = "ア:a,イ:i,ウ:u,エ:e,オ:o,ァ:xa,ィ:xi,ゥ:xu,ェ:xe,ォ:xo,ァ:la,ィ:li,ゥ:lu,ェ:le,ォ:lo,フ:hu,カ:ka,キ:ki,ク:ku,ケ:ke,コ:ko,キャ:kya,キュ:kyu,キョ:kyo,ッカ:kka,ッキ:kki,ック:kku,ッケ:kke,ッコ:kko,サ:sa,シ:shi,ス:su,セ:se,ソ:so,シャ:sha,シュ:shu,ショ:sho,ッサ:ssa,ッス:ssu,ッセ:sse,ッソ:sso,タ:ta,チ:chi,ツ:tsu,テ:te,ト:to,チャ:cha,チュ:chu,チョ:cho,ッタ:tta,ッテ:tte,ット:tto,ナ:na,ニ:ni,ヌ:nu,ネ:ne,"+
                "ノ:no,ニャ:nya,ニュ:nyu,ニョ:nyo,ハ:ha,ヒ:hi,フ:fu,ヘ:he,ホ:ho,ヒャ:hya,ヒュ:hyu,ヒョ:hyo,ッハ:hha,ッヒ:hhi,ッフ:ffu,ッヘ:hhe,ッホ:hho,マ:ma,ミ:mi,ム:mu,メ:me,モ:mo,ミャ:mya,ミュ:myu,ミョ:myo,ッマ:mma,ッミ:mmi,ッム:mmu,ッメ:mme,ッモ:mmo,ヤ:ya,ユ:yu,ヨ:yo,ャ:xya,ュ:xyu,ョ:xyo,ッヤ:yya,ッユ:yyu,ッヨ:yyo,ラ:ra,リ:ri,ル:ru,レ:re,ロ:ro,リャ:rya,リュ:ryu,リョ:ryo,ッラ:rra,ッリ:rri,ッル:rru,ッレ:rre,ッロ:rro,ワ:wa,ヰ:wi,ヱ:we,ヲ:wo,ッワ:wwa,ッヰ:wwi,ッヱ:wwe,ッヲ:wwo,ン:n,ン:nn,"+
                "ガ:ga,ギ:gi,グ:gu,ゲ:ge,ゴ:go,ギャ:gya,ギュ:gyu,ギョ:gyo,ッガ:gga,ッギ:ggi,ッグ:ggu,ッゲ:gge,ッゴ:ggo,ザ:za,ジ:ji,ズ:zu,ゼ:ze,ゾ:zo,ジャ:ja,ジュ:ju,ジョ:jo,ッザ:zza,ッジ:jji,ッズ:zzu,ッゼ:zze,ッゾ:zzo,ッジャ:jja,ッジュ:jju,ッジョ:jjo,ダ:da,デ:de,ド:do,ッダ:dda,ッデ:dde,ッド:ddo,バ:ba,ビ:bi,ブ:bu,ベ:be,ボ:bo,ビャ:bya,ビュ:byu,ビョ:byo,ッバ:bba,ッビ:bbi,ッブ:bbu,ッベ:bbe,ッボ:bbo,パ:pa,ピ:pi,プ:pu,ペ:pe,ポ:po,ピャ:pya,ピュ:pyu,ピョ:pyo,ッパ:ppa,ッピ:ppi,ップ:ppu,ッペ:ppe,ッポ:ppo,"+
                "イェ:ye,ッイェ:yye,ヴァ:va,ヴィ:vi,ヴ:vu,ヴェ:ve,ヴォ:vo,ヴャ:vya,ヴュ:vyu,ヴョ:vyo,ッヴァ:vva,ッヴィ:vvi,ッヴ:vvu,ッヴェ:vve,ッヴォ:vvo,シェ:she,ジェ:je,ッジェ:jje,チェ:che,シ:si,ッスィ:ssi,ズィ:zi,ッズィ:zzi,チ:ti,ツ:tu,テュ:tyu,ッティ:tti,ットゥ:ttu,ディ:di,ドゥ:du,デュ:dyu,ッディ:ddi,ッドゥ:ddu,ツァ:tsa,ツィ:tsi,ツェ:tse,ツォ:tso,ファ:fa,フィ:fi,フェ:fe,フォ:fo,フュ:fyu,ッファ:ffa,ッフィ:ffi,ッフェ:ffe,ッフォ:ffo";

            // Collected in table order, which decides which kana a partial romaji prefix resolves
            // to.
            var katakanaMappingList = new List<KeyValuePair<string, string>>();
            // As with the kanji table, every entry must contain a colon, or indexing parts[1]
            // throws while the processor is being built.
            foreach (var mapping in katakanaMappings.Split(','))
            {
                // For "カ:ka" this yields parts[0] = "カ" and parts[1] = "ka".
                var parts = mapping.Split(':');
                // Key and value are swapped so the lower-case romaji becomes the search key and
                // the kana becomes the candidate.
                katakanaMappingList.Add(new KeyValuePair<string, string>(parts[1], parts[0]));
            }

            // Fixed array of romaji-to-katakana pairs searched by HandleSelectTextMapping.
            _kanakataDictionary = katakanaMappingList.ToArray();

            #endregion KATAKANA dictionary.

            #region HIRAGANA dictionary.

            // Same kana-colon-romaji format as the katakana table, but in a different order: si,
            // tu, ti and hu come before the ka row. A lone "s" therefore resolves to し here, while
            // the katakana table resolves it to サ, because サ:sa precedes シ:shi there.
            const string hiraganaMappings = "あ:a,い:i,う:u,え:e,お:o,ぁ:la,ぃ:li,ぅ:lu,ぇ:le,ぉ:lo,ぁ:xa,ぃ:xi,ぅ:xu,ぇ:xe,ぉ:xo," +
                "ふ:hu,し:si,つ:tu,ち:ti,か:ka,き:ki,く:ku,け:ke,こ:ko,きゃ:kya,きゅ:kyu,きょ:kyo,っか:kka,っき:kki,っく:kku,っけ:kke,っこ:kko,さ:sa,し:shi,す:su,せ:se,そ:so,しゃ:sha,しゅ:shu,しょ:sho,っさ:ssa,っす:ssu,っせ:sse,っそ:sso,た:ta,ち:chi,つ:tsu,て:te,と:to,ちゃ:cha,ちゅ:chu,ちょ:cho,った:tta,って:tte,っと:tto,な:na,に:ni,ぬ:nu,ね:ne,の:no,にゃ:nya,にゅ:nyu,にょ:nyo,は:ha,ひ:hi,ふ:fu,へ:he,ほ:ho,ひゃ:hya,ひゅ:hyu,ひょ:hyo,っは:hha,っひ:hhi,っふ:ffu,っへ:hhe,っほ:hho,ま:ma,み:mi,む:mu,め:me,も:mo,みゃ:mya,みゅ:myu,みょ:myo,っま:mma,っみ:mmi,っむ:mmu,っめ:mme,っも:mmo,や:ya,ゆ:yu,よ:yo,ゃ:xya,ゅ:xyu,ょ:xyo,っや:yya,っゆ:yyu,っよ:yyo,ら:ra,り:ri,る:ru,れ:re,ろ:ro,りゃ:rya,りゅ:ryu,りょ:ryo,っら:rra,っり:rri,っる:rru,っれ:rre,っろ:rro,わ:wa,ゐ:wi,ゑ:we,を:wo,っわ:wwa,っゐ:wwi,っゑ:wwe,っを:wwo,ん:n,ん:nn,"+
                "が:ga,ぎ:gi,ぐ:gu,げ:ge,ご:go,ぎゃ:gya,ぎゅ:gyu,ぎょ:gyo,っが:gga,っぎ:ggi,っぐ:ggu,っげ:gge,っご:ggo,ざ:za,じ:ji,ず:zu,ぜ:ze,ぞ:zo,じゃ:ja,じゅ:ju,じょ:jo,っざ:zza,っじ:jji,っず:zzu,っぜ:zze,っぞ:zzo,っじゃ:jja,っじゅ:jju,っじょ:jjo,だ:da,で:de,ど:do,っだ:dda,っで:dde,っど:ddo,ば:ba,び:bi,ぶ:bu,べ:be,ぼ:bo,びゃ:bya,びゅ:byu,びょ:byo,っば:bba,っび:bbi,っぶ:bbu,っべ:bbe,っぼ:bbo,ぱ:pa,ぴ:pi,ぷ:pu,ぺ:pe,ぽ:po,ぴゃ:pya,ぴゅ:pyu,ぴょ:pyo,っぱ:ppa,っぴ:ppi,っぷ:ppu,っぺ:ppe,っぽ:ppo";

            // Built in table order, so the first matching prefix follows the order of the string
            // above.
            var hiraganaMappingList = new List<KeyValuePair<string, string>>();
            // Each entry needs a colon; one without it would make parts[1] throw during
            // construction.
            foreach (var mapping in hiraganaMappings.Split(','))
            {
                // For "か:ka" this gives parts[0] = "か" and parts[1] = "ka".
                var parts = mapping.Split(':');
                // Swapped so the romaji spelling is the key and the hiragana is the value offered
                // as the first candidate.
                hiraganaMappingList.Add(new KeyValuePair<string, string>(parts[1], parts[0]));
            }

            // Fixed array of romaji-to-hiragana pairs; it is searched before the katakana and
            // kanji tables.
            _hijaganaDictionary = hiraganaMappingList.ToArray();

            #endregion HIRAGANA dictionary.
        }

        #endregion Constructors.

        #region ITelvarenAsianCharacterProcessor Members.

        /// <summary>
        /// Process the next character.
        /// </summary>
        /// <param name="newChar">New Character.</param>
        /// <param name="currentString">Current Text.</param>
        /// <param name="charPosition">Where the next character should be placed in the string.</param>
        /// <param name="selectionLength">The length for the currently selected text.</param>
        /// <returns>Whether or not some character was inserted into the text.</returns>
        public bool ProcessNextChar(char newChar, string currentString, int charPosition, int selectionLength)
        {
            // Becomes true only when the key was consumed: a letter, a digit while candidates
            // exist, Backspace or Delete during a composition, or a page step that actually moved.
            var retVal = false;

            // Clear out the suggestion fields if we aren't dealing with the same text we were dealing with previously
            if (charPosition != _selectionStart || _selectedText.Length == 0 || selectionLength == 0)
            {
                // A composition continues only while the host passes the same position and a
                // nonzero selection and romaji is still pending; otherwise the pending state is
                // dropped here, except when the start index is 0.
                if (_selectionStart != 0)
                {
                    // Clear advances the start past any composition, but the next line replaces
                    // that value anyway.
                    Clear();
                    // -1 marks that no composition position is held, which later stops the letter
                    // branch from removing stale romaji.
                    _selectionStart = -1;
                }
            }

            // The host reports selected text that the processor may not know as its own
            // composition.
            if (selectionLength > 0)
            {
                // Clear out the selected text to compensate for the fact that the user selected text and then started typing (which effectively deleted the text they had selected)
                if (string.IsNullOrEmpty(_selectedText) || _selectedText.Length != selectionLength)
                {
                    // Only removes text when a cached copy exists; without the guard, Remove on an
                    // empty string with a nonzero count would throw.
                    if (_currentText.Length > 0)
                    {
                        // Mirrors the host, where typing over a selection deletes it: cached
                        // "abcd" with position 1 and length 2 becomes "ad". Remove throws
                        // ArgumentOutOfRangeException if the range runs past the cached text.
                        _currentText = _currentText.Remove(charPosition, selectionLength);
                    }
                }
            }

            #region Alphabet.

            // Only ASCII letters start or extend a composition; full-width or accented letters
            // fall through to the final branch.
            if (newChar >= 'A' && newChar <= 'Z' || newChar >= 'a' && newChar <= 'z')
            {
                // The previous, shorter composition is taken out first so that reinserting the
                // extended one below does not duplicate it.
                if (_selectionStart != -1 && !string.IsNullOrEmpty(_selectedText))
                {
                    // Removes the old romaji at its anchor, so "k" is removed before "ka" is
                    // inserted.
                    _currentText = _currentText.Remove(_selectionStart, _selectedText.Length);
                }

                // Case is kept as typed; the lookups lower-case or upper-case it for each table.
                _selectedText += newChar;
                // The composition is anchored at the position the host passes with this key.
                _selectionStart = charPosition;
                // Candidates are rebuilt from the whole composition, not just the new letter, so
                // "k" then "a" searches for "ka".
                HandleSelectTextMapping();

                // Math.Min keeps the insert index within the text, since Insert throws past the
                // end. Typing 'k' on empty text at position 0 gives "k"; then typing 'a' with
                // position 0 and selection length 1 removes "k" and inserts "ka".
                _currentText = _currentText != null
                    ? _currentText.Insert(Math.Min(_selectionStart, _currentText.Length), _selectedText) : _selectedText;

                // No table has a reading starting with the composition, as with "q".
                if (_suggestions.Count == 0)
                {
                    // Clear commits the romaji as plain text: the start moves past it and the
                    // composition empties, so "q" stays in CurrentText and the next letter starts
                    // a new composition.
                    Clear();
                }
                // A letter is always reported as handled, whether or not it produced candidates.
                retVal = true;
            }

            #endregion Alphabet.

            #region Number key.

            else if (char.IsDigit(newChar) && _suggestions.Count > 0)
            {
                // Number key.
                var suggestionIndex = Convert.ToInt32(char.GetNumericValue(newChar)) - 1;
                // char.GetNumericValue maps '1' to '9' onto slots 0 to 8, and '0' gives -1, which
                // becomes 9, the tenth slot on the current page.
                suggestionIndex = suggestionIndex < 0 ? 9 : suggestionIndex;

                // The slot is relative to the current page; a digit beyond the end of a short page
                // is swallowed without changing anything.
                if (_suggestionStartIndex + suggestionIndex < _suggestions.Count)
                {
                    // Takes the romaji out of the cached text at its anchor before the candidate
                    // replaces it.
                    _currentText = _currentText.Remove(_selectionStart, _selectedText.Length);
                    // The chosen candidate temporarily becomes the selected text so that Clear
                    // advances the start by the candidate's length.
                    _selectedText = _suggestions[_suggestionStartIndex + suggestionIndex];
                    // With "ka" composed at position 0, pressing '1' on the first page picks the
                    // hiragana candidate か and the text becomes "か".
                    _currentText = _currentText.Insert(_selectionStart, _selectedText);
                    // Clear ends the composition and moves the start from 0 to 1, just after the
                    // inserted candidate.
                    Clear();
                }
                // Reported as handled even when the digit pointed past the end of the list, so the
                // host does not insert the digit.
                retVal = true;
            }

            #endregion Number key.

            #region Backspace or Delete key.

            else if ((newChar == Backspace || newChar == Delete) && !string.IsNullOrEmpty(_selectedText))
            {
                // Drops the last romaji letter, so "ka" becomes "k" and "k" becomes empty.
                _selectedText = _selectedText.Substring(0, _selectedText.Length - 1);
                // An empty composition clears the candidate list; otherwise candidates are rebuilt
                // for the shorter romaji.
                HandleSelectTextMapping();

                // The shortened romaji may match nothing, and it always matches nothing once it is
                // empty.
                if (_suggestions.Count == 0)
                {
                    // Ends the composition, leaving any remaining romaji as plain text in the
                    // cached copy.
                    Clear();
                }

                // Remove Text
                _currentText = _currentText.Remove(_selectionStart, _selectedText.Length + 1);

                // Add it back in.
                if (!string.IsNullOrEmpty(_selectedText))
                {
                    // Puts the shortened romaji back at its anchor: "ka" at position 0 loses both
                    // characters and "k" is reinserted, while a one-letter composition is simply
                    // removed.
                    _currentText = _currentText.Insert(_selectionStart, _selectedText);
                }
                // Backspace or Delete is handled only while a composition exists; otherwise it
                // reaches the final branch and the host's text is adopted.
                retVal = true;
            }

            #endregion Backspace or Delete key.

            #region Right Arrow (Left or Right)

            else if (newChar == 8680 || newChar == '-' || newChar == 8678 || newChar == '`')
            {
                // Paging is possible only when the candidates fill more than one page; the first
                // test is already implied by the second.
                if (_suggestions.Count > 0 && _suggestions.Count > _suggestionAllowedLength)
                {
                    // 8680 and 8678 are the code points of ⇨ and ⇦, the same characters as the
                    // arrow constants. ⇦ or '`' step back one page and ⇨ or '-' step forward; the
                    // index is not bounded here because the Suggestions getter clamps it.
                    _suggestionStartIndex += newChar == 8678 || newChar == '`' ? -_suggestionAllowedLength : _suggestionAllowedLength;
                    // Only an actual page step counts as handled; an arrow key with a single page
                    // returns false without adopting the host's text.
                    retVal = true;
                }
            }

            #endregion Right Arrow (Left or Right)

            else
            {
                // Any other key, including a digit without candidates, ends the composition
                // because its effect on the text cannot be tracked here.
                Clear();
                // Resynchronises the cached copy with the host's string as it stands before this
                // key is applied.
                _currentText = currentString;
            }

            // Tells the host whether the key was consumed or should be processed normally.
            return retVal;
        }

        /// <summary>
        /// Checks the validity of the text, and whether it has changed since the last update.
        /// </summary>
        /// <param name="currentString">The text to check.</param>
        /// <param name="selectionStart">The selected text start.</param>
        /// <param name="selectionLength">The selected text length.</param>
        /// <returns>Does the given text match the text we have cached here.</returns>
        public bool CheckText(string currentString, int selectionStart, int selectionLength)
        {
            // A match needs a non-empty host text equal to the cached copy, the same start, and a
            // host selection exactly as long as the composition; an empty host text never matches.
            if (!string.IsNullOrEmpty(currentString) && currentString == _currentText &&
                selectionStart == _selectionStart && selectionLength == _selectedText.Length)
            {
                // Nothing changed since the last key, so the composition and candidates are kept.
                return true;
            }

            // Clear runs before the start is overwritten, so the advance it applies to the start
            // has no lasting effect.
            Clear();
            // Adopts the host's selection start as the new anchor.
            _selectionStart = selectionStart;
            // Adopts the host's text as the new cached copy.
            _currentText = currentString;
            // Remembers the host's selection length so SelectedText can return that range while no
            // composition exists.
            _cachedSelectLength = selectionLength;
            // False tells the caller that the cached state was replaced.
            return false;
        }

        /// <summary>
        /// Clears out the current text, including any suggestions.
        /// </summary>
        public void Clear()
        {
            // Only a pending composition moves the start; with nothing pending the start is
            // unchanged.
            if (_selectedText.Length > 0)
            {
                // Moves the start to just after the composition: a start of 3 with "ka" pending
                // becomes 5, where the caret sits after the committed text.
                _selectionStart += _selectedText.Length;
            }

            // The cached host selection is no longer relevant once the state resets.
            _cachedSelectLength = 0;
            // Candidates start again on the first page.
            _suggestionStartIndex = 0;
            // Empties the candidate list, so Suggestions returns null until new letters arrive.
            _suggestions.Clear();
            // Only the pending state is reset; CurrentText still holds whatever was inserted.
            _selectedText = string.Empty;
        }

        /// <summary>
        /// Gets The Current Selected Text.
        /// </summary>
        /// <value>The selected text start.</value>
        public int SelectedTextStart
        {
            // -1 means no composition position is held.
            get
            {
                // After a commit this points just past the committed text, which the host can use
                // as the caret position.
                return _selectionStart;
            }
        }

        /// <summary>
        /// Gets the current text, including any applied suggestions.
        /// </summary>
        /// <value>The final text the user has built up.</value>
        public string CurrentText
        {
            // The processor's own copy, with any composition or chosen candidate already inserted;
            // the host may still show different text until it applies this.
            get
            {
                // Returned as-is; it can be null only if the host passed null to CheckText or to
                // the final branch of ProcessNextChar.
                return _currentText;
            }
        }

        /// <summary>
        /// Gets the current text that the user has selected.
        /// </summary>
        /// <value>The selected text.</value>
        public string SelectedText
        {
            // Returns either the pending romaji or, when none exists, the host selection recorded
            // by CheckText.
            get
            {
                // Without a cached selection, take the selected range from the current text.
                if (string.IsNullOrEmpty(_selectedText) && _selectionStart >= 0 && _currentText.Length >= _selectionStart + _cachedSelectLength)
                {
                    // The bounds check keeps Substring in range; a cached length of 0 returns an
                    // empty string.
                    return _currentText.Substring(_selectionStart, _cachedSelectLength);
                }
                // Returns the composition, or an empty string when nothing is pending and the
                // cached range does not fit the text.
                return _selectedText;
            }
        }

        /// <summary>
        /// Get the current list of suggestions.
        /// </summary>
        /// <value>The suggestions.</value>
        public string[] Suggestions
        {
            // Builds one page for display; it also adjusts the page index, so reading it can
            // change state.
            get
            {
                // No candidates means no composition to show.
                if (_suggestions.Count > 0)
                {
                    // Layout for a page size of 10: 13 slots, where slot 0 is the back arrow,
                    // slots 1 to 10 are candidates, slot 11 is the forward arrow and slot 12 is
                    // Delete.
                    var retVal = new string[_suggestionAllowedLength + 3];
                    // The last slot always offers Delete, so the candidate bar can shorten the
                    // composition.
                    retVal[_suggestionAllowedLength + 2] = CharToString(Delete);
                    // The forward arrow appears only when another page follows the current one;
                    // otherwise the slot is empty.
                    retVal[_suggestionAllowedLength + 1] = _suggestions.Count > _suggestionAllowedLength && _suggestionStartIndex + _suggestionAllowedLength < _suggestions.Count ? CharToString(RightArrow) : string.Empty;
                    // The back arrow appears whenever the page index is not 0; both arrows are
                    // decided before the index is clamped below.
                    retVal[0] = _suggestionStartIndex != 0 ? CharToString(LeftArrow) : string.Empty;

                    // A back step from the first page leaves a negative index.
                    if (_suggestionStartIndex < 0)
                    {
                        // Returns to the first page.
                        _suggestionStartIndex = 0;
                    }
                    else if (_suggestionStartIndex >= _suggestions.Count)
                    {
                        // A forward step past the last page falls back one page: with 15
                        // candidates, a page size of 10 and an index of 20, integer division gives
                        // (2 - 1) * 10 = 10.
                        _suggestionStartIndex = (_suggestionStartIndex / _suggestionAllowedLength - 1) *
                                                _suggestionAllowedLength;
                    }

                    // Fills exactly one page of slots after the back-arrow slot.
                    for (var index = 0; index < _suggestionAllowedLength; index++)
                    {
                        // The last page may be short.
                        if (index + _suggestionStartIndex < _suggestions.Count)
                        {
                            // Slot index + 1 holds the candidate at that offset from the page
                            // start, matching the digit mapping in ProcessNextChar.
                            retVal[index + 1] = _suggestions[index + _suggestionStartIndex];
                        }
                        else
                        {
                            // Empty strings pad a short page rather than leaving null slots.
                            retVal[index + 1] = string.Empty;
                        }
                    }
                    // The array is freshly built on each read.
                    return retVal;
                }
                // Null, not an empty array, signals that there is nothing to show.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the number of suggestions to show.
        /// </summary>
        /// <value>The allowed suggestions.</value>
        public int AllowedSuggestions
        {
            // Page size used for slicing, paging and the digit slots.
            get
            {
                // Defaults to 10.
                return _suggestionAllowedLength;
            }
            // Changing the page size resets the page layout.
            set
            {
                // Setting the same value keeps the current composition and candidates.
                if (_suggestionAllowedLength != value)
                {
                    // The new size applies to the next Suggestions read and to later page steps.
                    _suggestionAllowedLength = value;
                    // Clear drops the candidates and commits any pending romaji as plain text,
                    // because the old page index no longer fits the new size.
                    Clear();
                }
            }
        }

        #endregion ITelvarenAsianCharacterProcessor Members.

        #region Private Methods / Helper Functions.

        /// <summary>
        /// Handle the text mapping, translation, and suggestion now.
        /// </summary>
        private void HandleSelectTextMapping()
        {
            // Only a non-empty composition has candidates.
            if (!string.IsNullOrEmpty(_selectedText))
            {
                // Handle hiragana.
                _suggestions.Clear();
                // Each rebuild starts on the first page.
                _suggestionStartIndex = 0;

                // The hiragana and katakana keys are lower case, so the composition is lower-cased
                // to match them.
                var textTest = _selectedText.ToLower();
                // Stays null when no hiragana spelling starts with the composition.
                string hirigana = null;
                // Searches in table order; the first key that begins with the composition wins.
                foreach (var data in _hijaganaDictionary)
                {
                    // This is a prefix match, so partial romaji already yields a kana: "k" matches
                    // "ka" and gives か, and "ky" matches "kya".
                    if (data.Key.StartsWith(textTest))
                    {
                        // At most one hiragana candidate is produced.
                        hirigana = data.Value;
                        // Stops at the first match so table order decides the result.
                        break;
                    }
                }

                // Nothing is added when no spelling starts with the composition.
                if (hirigana != null)
                {
                    // Hiragana goes first in the list, so digit 1 on the first page selects it.
                    _suggestions.Add(hirigana);
                }

                // Handle Katakana.
                string katakana = null;
                // Same first-prefix search over the katakana table; its different order means "s"
                // yields サ here but し in hiragana.
                foreach (var data in _kanakataDictionary)
                {
                    // Uses the same lower-cased text as the hiragana search.
                    if (data.Key.StartsWith(textTest))
                    {
                        // At most one katakana candidate.
                        katakana = data.Value;
                        // First match wins.
                        break;
                    }
                }

                // Skipped when no katakana spelling starts with the composition.
                if (katakana != null)
                {
                    // Katakana follows hiragana, becoming the first or second candidate.
                    _suggestions.Add(katakana);
                }

                // Handle Kanji.
                string kanji = null;
                // Kanji readings are upper case, so the same composition is upper-cased.
                textTest = _selectedText.ToUpper();
                // Searches the readings in table order for the first one that starts with the
                // composition.
                foreach (var data in _kanjiDictionary)
                {
                    // "A" matches the reading "A" itself, while "AB" reaches ABAKU, the first
                    // reading that starts with it.
                    if (data.Key.StartsWith(textTest))
                    {
                        // kanji starts as null; concatenating null with a string yields the
                        // string, so this stores the matched run.
                        kanji += data.Value;
                        // Only one reading's kanji are offered.
                        break;
                    }
                }

                // Runs only when a reading matched.
                if (!string.IsNullOrEmpty(kanji))
                {
                    // Each character of the run becomes its own candidate. "a" produces あ, ア, 雅
                    // and 亜, four entries on one page, while "k" reaches the long KA run and needs
                    // paging.
                    foreach (var character in kanji.ToCharArray())
                    {
                        // Kanji are added after the kana, in the order they appear in the
                        // reading's run.
                        _suggestions.Add(CharToString(character));
                    }
                }
            }
            else
            {
                // An empty composition leaves no candidates, so Suggestions returns null.
                _suggestions.Clear();
            }
        }

        /// <summary>
        /// Convert a character to a string.
        /// </summary>
        /// <param name="c">The character to convert.</param>
        /// <returns>The string from the character.</returns>
        private string CharToString(char c)
        {
            // Wraps a single character as a one-character string for the candidate list and the
            // arrow and Delete slots.
            return new string(new[] { c });
        }

        #endregion Private Methods / Helper Functions.
    }
}
