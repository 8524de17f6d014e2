/*
 * Supplies every on-screen string of the game in Korean, English or Japanese. Three parallel
 * static arrays hold the translations, and get picks one array from the current Locale value and
 * indexes it with the integer value of a Type member. The lookup is purely positional, so the
 * member order of Type and the entry order of each array must stay in step: adding a message means
 * inserting its string at the same position in all three arrays.
 */
using UnityEngine;

public class csText
{
	/// <summary>
	/// Members double as array indices: QUIT is 0 and each following member is one higher, so OK is
	/// 1, STAR_INFO is 12 and GAME_START is 13. Reordering or removing a member shifts the text of
	/// every member after it.
	/// </summary>
	public enum Type
	{
		/// <summary>
		/// NONE has no entry in any array. get(NONE) indexes position -1 and throws
		/// IndexOutOfRangeException, so callers must test for it first.
		/// </summary>
		NONE = -1,

		QUIT,
		OK,
		CANCEL,
		GUEST,
		VICTORY,
		TIMES,								// 회
		RECORD,								// 전적
		/// <summary>
		/// The strings for this member are composite format strings with two integer placeholders,
		/// wins first and losses second. The D and d specifiers accept only integral arguments, so
		/// passing a floating-point value throws FormatException.
		/// </summary>
		RECORD_FORMAT,
		GUP,								// 급
		DAN,								// 단
		UNCERTAIN,							// 무급
		NOVICE,								// 초심자
		STAR_INFO,							// 별 개수

		GAME_START,
		GAME_CONFIG,
		GAME_CREDIT,

		DLG_CONFIRM,
		DLG_EXIT,
		DLG_RESTART,
		DLG_RESUME,
		DLG_REPOSITION_CHO,
		DLG_REPOSITION_HAN,

		/// <summary>
		/// Each of the four letters names a piece in the order of the matching text, M for Ma and S
		/// for Sang, so MSSM reads 'Ma-Sang Sang-Ma' in English.
		/// </summary>
		DLG_REPOSITION_MSMS,
		DLG_REPOSITION_MSSM,
		DLG_REPOSITION_SMSM,
		DLG_REPOSITION_SMMS,

		DLG_WAIT_REPOSITION,

		DLG_GIVE_UP_CONFIRM,
		DLG_GIVE_UP,

		DLG_MATCH,
		DLG_MATCHFAIL,

		DLG_INAPPS,
		/// <summary>
		/// The four pack entries carry the star counts 10, 105, 550 and 1150 in every language. The
		/// Korean and Japanese texts also show a price, and the English ones do not.
		/// </summary>
		DLG_INAPPS_10,
		DLG_INAPPS_100,
		DLG_INAPPS_500,
		DLG_INAPPS_1000,

		OPT_MAINMENU,
		OPT_AUDIO,
		OPT_OFF,
		OPT_ON,
		OPT_MUSIC,
		OPT_EFFECT,
		OPT_GAMEPLAY,
		OPT_DEFAULT_VIEW,
		OPT_TOP,
		OPT_SIDE,
		OPT_MOVE,
		OPT_ONE,
		OPT_DOUBLE,
		OPT_USERNAME,
		OPT_CREDIT_RATING,

		CITY_ACHEIVE,
		/// <summary>
		/// Each city entry is three lines separated by newline characters: the city, the
		/// achievement condition and a short caption. For example, CITY_SEOUL in English is
		/// 'Seoul', 'Win' and 'From now...'. CITY_ACHEIVE above is the heading for this group.
		/// </summary>
		CITY_SEOUL,
		CITY_TOKYO,
		CITY_ATHENS,
		CITY_ROMA,
		CITY_ISTANBUL,
		CITY_RIO,
		CITY_SYDNEY,
		CITY_BEIJING,
		CITY_Ayutthaya,
		CITY_NEWYORK,
		CITY_CAIRO,
		CITY_VEGAS,
		CITY_EASTER,
		CITY_LONDON,
		CITY_BARCELONA,
		CITY_Phnom_Penh,
		CITY_Taj_Mahal,
		CITY_PARIS,
		CITY_MOSCOW,
		CITY_LA,

		VICTORY_CEREMONY,
		VICTORY_INFO,

		DLG_NETWORKFAIL,
		QUIT_GAME,
		RECONNECT,
		DLG_WAIT_ENTER,

		/// <summary>
		/// These two texts stop partway through a sentence, after the losing colour and, in Korean
		/// and English, a trailing space. The _BYSCORE versions instead end with a newline after
		/// the winner line.
		/// </summary>
		DLG_CHOWIN,
		DLG_HANWIN,
		DLG_CHOWIN_BYSCORE,
		DLG_HANWIN_BYSCORE,
		DLG_DRAW,
		DLG_EXIT_GAME,

		INFO_GIVEUP,
		INFO_DICONNECT,
		INFO_CHECKMATE,
		INFO_TIMEOUT,
		INFO_STALEMATE_NOMOVE,
		INFO_STALEMATE_IDLE,
		INFO_STALEMATE_NOARAM,

		/// <summary>
		/// DLG_LC, DLG_LC1 and DLG_LC2 are tournament round names: quarter-finals, semi-finals and
		/// finals in English.
		/// </summary>
		DLG_LC,
		DLG_LC1,
		DLG_LC2,
		DLG_RECOVERY_FAIL,
		DLG_OPPONENT_DISCONNECT,

		DLG_NOGAME,
		DLG_BAN_OPPONENT,

		GET_FREE_STARS,

		SERVER_DOWN,

		CONGRATURATION_ACHIEVEMENT,

		/// <summary>
		/// The confirm text takes a star count and a price. Korean and Japanese format the price
		/// with '###,###', grouping thousands with no decimals, while English uses '###.##',
		/// showing up to two decimals.
		/// </summary>
		DLG_INAPP_CONFIRM,
		DLG_INAPP_ERROR,
		DLG_INAPP_COMPLETE,

		OPTION_RATING
	}

	/// <summary>
	/// Korean table, chosen when the locale equals Locale.KO. Entry i is the text for the Type
	/// member with value i.
	/// </summary>
	private static string[] txtRscKO = {
		"게임을 종료하시겠습니까?",
		"확인",
		"취소",
		"손님",
		"우승횟수",
		"회",
		"전적",
		"{0:D}승 {1:D}패",
		"급",
		"단",
		"무급",
		"초심자",

		"* 한판당 별이 하나 소모되고 30분마다 \n하나씩 충전됩니다. + 를 눌러 사용가능한\n별을 구매하실 수 있습니다.",

		"시작",
		"환경설정",
		"게임정보",

		"진행 중인 경기를...?",
		"나가기",
		"재시작",
		"계속",

		"초진영의 포진을 정해주십시오.",
		"한진영의 포진을 정해주십시오.",

		"마상마상",
		"마상상마",
		"상마상마",
		"상마마상",

		"상대가 포진을 정하고 있습니다.",

		"경기를 정말 포기하시겠습니까?",
		"경기 포기",

		"대전 상대를 찾고 있습니다.",
		"상대를 찾을 수 없습니다.\n잠시후 다시 시도해주십시오.",

		"얼마나 구매하시겠습니까?",
		"10개 (0.99$)",
		"105개(9.99$)",
		"550개(49.99$)",
		"1150개(99.99$)",

		"메인메뉴",
		"소리",
		"꺼짐",
		"켜짐",
		"배경음",
		"효과음",
		"게임진행",
		"기본시점",
		"위",
		"옆",
		"움직임",
		"한번에",
		"두번에",
		"사용자 이름",
		"제작정보 및 등급",
		"업적",

		"서울\n첫승리\n이제부터...",
		"동경\n첫패배\n아직...",
		"아테네\n완승\n쉽군.",
		"로마\n우승\n드디어...",
		"이스탄불\n20수내 승리\n전략",
		"리우데자네이로\n10승\n찍는다.도끼",
		"시드니\n100승\n가족 첫잔치",
		"베이징\n1000승\n종이학",
		"아유타야\n10우승\n챔피언",
		"뉴욕\n100우승\n레전드",
		"카이로\n첫거래\n감사합니다",
		"라스베거스\n9.99$거래\n정말 감사합니다",
		"이스터섬\n60초내 승리\n넌 이미...",
		"런던\n3전3승\n파죽지세",
		"바로셀로나\n3전3패\n저기요!!!",
		"프놈펜\n완벽한 승리\n통일",
		"타지마할\n동점\n아슬아슬",
		"파리\n모든거점을 뺏기고 승리\n기사의 명예",
		"모스크바\n장기전\n인내와 끈기",
		"로스엔젤레스\n모든거점을 얻고도 패배\n허영심",

		"{0:D} 회 우승",
		"우승을 축하합니다",

		"네트웍에 연결할 수 없습니다.",
		"게임종료",
		"재연결",
		"상대의 연결을 기다리고 있습니다.\n{0:D}초후 경기는 취소됩니다.",

		"백의 승리입니다.\n흑이 ",
		"흑의 승리입니다.\n백이 ",

		"백의 승리입니다.\n",
		"흑의 승리입니다.\n",
		"서로 비겼습니다.",
		"경기는 이미 종료되었습니다.\n나가시겠습니까?",

		"경기를 포기했습니다.",
		"접속을 종료했습니다.",
		"더 이상 둘곳이 없습니다.",
		"시간내에 다음수를 두지 못했습니다.",
		"더 이상 둘곳이 없음",
		"50수동안 변화없음",
		"충분한 기물없음",
		"예선전",
		"준결승전",
		"결승전",
		"중단된 경기가 이미 종료되어서\n복구할 수 없습니다.",
		"상대의 접속이 끊어졌습니다.\n{0:D}초 후 상대의 기권패로 처리됩니다.",
		"경기가 제대로 진행되지 않았습니다.\n무효경기처리되었습니다.",

		"상대 내쫓기",

		"무료충전",
		"약{0:D}분후 서버점검이 시작됩니다.",

		"업적 달성을 축하합니다.\n별이 {0:D}개 늘었습니다.",

		"별 {0:D}개를 충전하시겠습니까?\n현금 {1:###,###}원이 결제됩니다.",
		"네트워크 오류발생.\n잠시 후 다시 시도해주세요.",
		"결제완료. \n결제해주셔서 감사합니다.",

		"제명:월드오델로챔피언쉽,등급:전체이용가\n상호:(주)예제소프트,제작:2013년 1월31일\n분류:제 CC-OM-130327-004호\n번호:제 2002-0000006호"
	};

	/// <summary>
	/// English table, used for every locale other than KO and JA. Its TIMES entry is an empty
	/// string, so looking up TIMES in English yields no text.
	/// </summary>
	private static string[] txtRscEN = {
		"Do you want to quit?",
		"OK",
		"Cancel",
		"Guest",
		"Victory",
		"",
		"Record",
		"{0:d} W {1:d} L",
		"Guep",
		"Dan",
		"NewBie",
		"Novice",

		"* One game takes one star.\nWhile,You can get a star every 30 min.\nPress + button , you can buy the stars.",

		"Start",
		"Options",
		"Credit",

		"What about match...?",
		"Exit",
		"Restart",
		"Resume",

		"Choose formation of Green(Cho) Side.",
		"Choose formation of Red(Han) Side.",

		"Ma-Sang Ma-Sang",
		"Ma-Sang Sang-Ma",
		"Sang-Ma Sang-Ma",
		"Sang-Ma Ma-Sang",

		"Please,Wait.\nThe Opponent is choosing his formation.",

		"Do you really want to give up?",
		"Give up",

		"Finding opponent for Match",
		"Matching failed.\nTry again later,please.",

		"Choose item,please.",
		"10 Stars",
		"105 Stars",
		"550 Stars",
		"1150 Stars",

		"Main Menu",
		"Audio",
		"OFF",
		"ON",
		"Music",
		"Effect",
		"Game Play",
		"Default View",
		"Top",
		"Side",
		"Move",
		"One Click",
		"Double Click",
		"User Name",
		"Version & Rating",
		"Achievement",

		"Seoul\nWin\nFrom now...",
		"Tokyo\nLose\nNot Yet...",
		"Athens\nOverwhelm\nSo easy...",
		"Roma\nVictory\nAt Last...",
		"Istanbul\nIn 20 Moves\nStrategy",
		"Rio\n10 W\nEpoch",
		"Sydney\n100 W\nCentury",
		"Beijing\n1000 W\nMilenium",
		"Ayutthaya\n10 V\nChampion",
		"NewYork\n100 V\nLegend",
		"Cairo\n0.99 $\nThank you",
		"Las Vegas\n9.99 $\nThank you so much!",
		"Easter\nIn 60 Sec\nQuick Move...",
		"London\nTriple Win\nCome on baby.",
		"Barcelona\nTriple Lose\nU R My Boss.",
		"Phnom Penh\nAnnihilation\nUnification",
		"Taj Mahal\nWin by handicap\nSides of Coin",
		"Paris\nWin with no corner\nLoyal Service",
		"Moscow\nLong Game\nPlease,Wait!",
		"LA\nLose with all corner\nVanity",

		"{0:D}th Victory",
		"Congratulations!!!",

		"Can not connect to server.",
		"Quit Game",
		"Reconnect",
		"Please,Wait for opponent.\nThe Match'll be canceled after {0:D}sec.",

		"White wins\nBlack ",
		"Black wins\nWhite ",

		"White wins\n",
		"Black wins\n",
		"Draw game!!",
		"The Game is already over.\nDo you want to leave?",

		"gave up",
		"disconnected",
		"There's no move.",
		"did not make next move in time.",
		"There's no move.",
		"No capture in 50 moves.",
		"Not enough pices.",
		"Quarter-Finals",
		"Semi-Finals",
		"Finals",
		"The last game is already closed.\nIt couldn't be resumed.",
		"The other player is disconnected.\nAfter {0:D} seconds,victory is yours.",
		"The game is interrupted,\nit is not a valid game.",

		"Ban",

		"Get Free Stars",
		"Server will restart in {0:D} minute(s).",

		"Congraturations! Got an Achievement.\n And,You've got {0:D} Stars bonus.",

		"You choosed {0:D} Stars.\nIt costs about {1:###.##}.\n(Actual price varies on Exchange-Rate)",
		"Network Error.\nPlease try again after a while.",
		"Purchased.\nThank you for your purchase.",

		"'World Othello Championship' is rated\nas 'All age may play' by\nKorea Media Rating Board."
	};

	private static string[] txtRscJP = {
		"ゲームを終了しますか?",
		"確認",
		"キャンセル",
		" ゲスト",
		"優勝回数",
		"回",
		"戦績",
		"{0:D}勝 {1:D}敗",
		"級",
		"段",
		"級なし",
		"初心者",

		"* 1ゲームあたりスター１個が必要です。\nスターは３０分に１個ずつ増えます。＋をタ\nッチしてスターを購入することもできます。",

		"スタート",
		"設定",
		"ゲーム情報",

		"今のゲームを..？",
		"ロビーに出る",
		"リスタート",
		"戻る",

		"「楚」の馬と象の配置を決めてください。",
		"「漢」の馬と象の配置を決めてください。",

		"馬象馬象",
		"馬象象馬",
		"象馬象馬",
		"象馬馬象",

		"相手がまだ配置を決めていません。",

		"本当に諦めますか？",
		"終了",

		"一致 対戦相手を探しています。",
		"対戦相手が見つかりませんでした。\nしばらくしてからもう一度お試しください。",

		"どれくらい購入しますか。",
		"10個(85円)",
		"105個(850円)",
		"550個(4300円)",
		"1150個(8500円)",

		"MainMenu",
		"サウンド",
		"オフ",
		"オン",
		"BGM",
		"効果音",
		"ゲーム進行",
		"基本視点",
		"上",
		"横",
		"動き",
		"１回で",
		"２回で",
		"ユーザーネーム",
		"製作情報および等級",
		"業績",

		"ソウル\n初勝利\nこれから...",
		"東京\n初敗北\nまだ...",
		"アテネ\n完勝\n簡単だね。",
		"ローマ\n優勝\nやっと...",
		"イスタンブール\n20手以内に勝利\n戦略",
		"リオデジャネイロ\n10勝\nぶち切る。斧",
		"シドニー\n100勝\n初ファミリー・パーティー",
		"北京\n1000勝\n紙鶴",
		"アユタヤ\n10優勝\nチャンピオン",
		"ニューヨーク\n100優勝\nレジェンド",
		"カイロ\n初取引\nご利用ありがとうございます。",
		"ラスベガス\n 850ウォン取引\n誠にありがとうございます。",
		"イースター島\n60秒で勝利\n君はもう...",
		"ロンドン\n3戦3勝\n破竹の勢い",
		"バルセロナ\n3戦3敗\nあのね!!!,",
		"プノンペン\n完全勝利\n統一",
		"タージマハル\n同点\nぎりぎり",
		"パリ\n全拠点を失っても勝利\nナイトの名誉",
		"モスクワ\n長期戦\n忍耐と根性",
		"ロサンゼルス\n全拠点を陥落させたのにも負け\n虚栄心",

		"{0:D}回優勝",
		"優勝おめでとうございます。",

		"ネットワーク接続エラー",
		"ゲーム終了",
		"再接続",
		"対戦相手の接続を待っています。\n{0:D}秒後、試合はキャンセルになります。",

		"白の勝利です。\n黒が",
		"黒の勝利です。\n白が",

		"白の勝利です。\n",
		"黒の勝利です。\n",
		"引き分けになりました。",
		"試合は既に終了しました。\nロビーに出ますか?",

		"対戦を諦めました。",
		"接続を終了しました。",
		"置ける場所がありません。",
		"制限時間が過ぎました。",
		"動かせる駒なし",
		"50手の間、変動なし",
		"駒足りず",
		"予選",
		"準決勝",
		"決勝戦",
		"中断した対戦が既に終了され、\nゲームに復旧できません。",
		"相手との接続が切れました。\n{0:D}秒後、相手の負けとなります。",
		"対戦エラー\n無効試合になりました。",

		"対戦相手を追い出す",

		"無料チャージ",
		"約{0:D}分後、サーバーの点検を行います。",

		"アチーブメント達成！おめでとう！\nスターが{0:D}個増えました。",

		"星{0:D}つを充電しますか？\n現金{1:###,###}円が請求されます。",
		"ネットワークエラーが発生しました。\nしばらくしてからもう一度お試しください。",
		"決済完了\nありがとうございます。",
		"ワールドオセロチャンピオンシップは\n'すべての年齢がプレーできるゲーム'で\nKMRB(韓国メディア評価委員会)によって\n評価されました."
	};

	/// <summary>
	/// The locale is read on every call rather than cached, so a language change applies to the
	/// next lookup. Example: with the Korean locale, get(Type.CANCEL) casts CANCEL to 2 and returns
	/// txtRscKO[2]; with a locale that is neither KO nor JA it returns txtRscEN[2], 'Cancel'.
	/// </summary>
	public static string get(Type type)
	{
		int locale = Locale.getLocale();
		return (locale == Locale.KO ? txtRscKO : locale == Locale.JA ? txtRscJP : txtRscEN)[(int)type];
	}

}
