/// <summary>
/// Holds ten parallel string tables, five locales each in a regular and a _KID form, plus the Type
/// enum that indexes them. Every table must keep 78 entries in Type order, QUIT at 0 through
/// YOU_ARE_GUEST at 77, or def.getString returns the wrong text or throws IndexOutOfRangeException.
/// </summary>
public class defText
{

	/// <summary>
	/// Static initializers run in textual order, so this must stay above txtRscKO and txtRscKO_KID,
	/// which concatenate it into CLIPBOARD_MSG1. Placed below them it would still be null there,
	/// and C# string concatenation would drop the name without any error. The concatenation happens
	/// once at initialization, so assigning a new name later does not change those entries.
	/// </summary>
	public static string strGameName = "스피드카드";

	/// <summary>
	/// Korean table, regular build. WIN, LOSS, REMATCH_WAITING, REMATCH_RECEIVE, INVITE_DENY and
	/// INVITE_GAME begin mid-sentence, after where a player name would stand. INAPP_PURCHASE begins
	/// with a counter word, after where a quantity would stand. Leading spaces and line breaks are
	/// printed as written, so trimming them changes how the text sits in its dialog.
	/// </summary>
	public static string[] txtRscKO = {"게임을 종료하시겠습니까?",	//QUIT
				"마나스톤",	//COIN
				"씨앗",	//SEED
				"개",	//EA
				"랭킹데이터 받는 중...",	//RECEIVE_RANK
				"순위없음",	//NORANK
				"님의 승리입니다.",	//WIN
				"님의 패배입니다.",	//LOSS
				"ID 입력",	//ID_INPUT
				"ID 영어와 숫자만 가능 (최대 8)",	//ID_CAN_INPUT
				"사진이 등록 되지 않았습니다. \n     사진을 등록해 주세요.",	//PICTURE_SELECT_ERROR
				"      아이디가 입력 되지 않았습니다. \n(한글 아이디는 사용하실 수 없습니다.)\n\n          아이디를 등록해 주세요.",	//ID_NOT_INPUT_ERROR
				"선택한 메뉴를 실행하기 위한\n   스페이드가 부족합니다.\n스페이드를 충전하시겠습니까?",	//SPADE_NOT_IN_SHOP
				"대전 상대를 찾고 있습니다.",	//DLG_MATCH
				"선택한 메뉴를 실행하기 위한\n   스페이드가 부족합니다.",	//SPADE_NOT_IN
				"님의 응답을 \n기다리는 중입니다.",	//REMATCH_WAITING
				"님께서 재대결을 요청\n했습니다. 수락하시겠습니까?\n\n",	//REMATCH_RECEIVE
				"상대가 방에서 나갔습니다.",	//OTHER_DISCONNECT
				"상대의 기권패로 처리됩니다.",	//OTHER_DISCONNECT_LOSE
				"네트웍에 연결할 수 없습니다.",	//NETWORK_NOT_CONNECT
				"상대방의 응답을 기다리는 중입니다...",	//GAME_WATING
				"PvE 스테이지 1을 완료하기 전에는\n  PvP 대전이 불가능합니다.",	//NETWORK_GAME_LIMIT
				"초 이내에 응답이 없을 경우 \n     자동으로 거절됩니다.)",	//REMATCH_RECEIVE_COUNT
				"게임 초기화 시 보유하던 \n아이템과 대전기록 등\n모든 정보가 초기화됩니다. \n정말 초기화하시겠습니까?",	//DATA_INITIAL
				"      스페이드가 부족하여 \n   게임을 다시할수 없습니다.\n\n상점에서 스페이드를 충전하세요.",	//GAMEIN_SPADE_NOT
				"개를 충전하시겠습니까?", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"스페이드",	//INAPP_PURCHASE2
				"정보 변경에 스페이드\n  10개가 소모됩니다. \n  진행하시겠습니까?",	//ID_CHANGE_INFO
				"모두 동의하지 않으셨습니다.",	//INFO_AGREE
				"남은 시간: ", //INFO_RANK_KOREA_TEXT
				"일", //INFO_RANK_REMIND_DAY
				"시간", //INFO_RANK_REMIND_HOUR;
				"분", //INFO_RANK_REMIND_MINUTE,
				"\n매주 월요일 오전4시 칩 정보가\n초기화됩니다.초기화 시 소지중인\n칩은 모두 삭제되며,\n플레이어의 레벨×10개의\n칩이 주어집니다.",	//INFO_RANK_INFOMATION
				"스페이드가 ",	//INFO_TAP_COININFO1
				"개 늘었습니다.",	//INFO_TAP_COININFO2
				"페이스북에\n로그인 중입니다.",	//FB_LOGIN
				"페이스북에\n로그인 실패하였습니다.",	//FB_LOGIN_FAILED
				"페이스북 데이터를\n로드하지 못하였습니다.",	//FB_NODATA
				"페이스북 로그인 없이 게임을 시작합니다.",	//FB_WITHOUT
				"보상으로 스페이드 5개를 받았습니다.",	//FB_MATCH_END
				"VS 스피드 카드",	//FB_REWARD
				"님이 솔리테어 퀵핸드에서",	//FB_APPNAME
				"님이 솔리테어 퀵핸드에서",	//FB_CAPTION_MSG1
				"스테이지를 클리어 하였습니다!",	//FB_CAPTION_MSG2
				"레벨이 되었습니다!",	//FB_DESCRIPTION
				"세월아 네월아 생각만 하는 카드게임은 이제 그만!! 빨라야 이기는 네트워크 카드게임, 솔리테어 퀵핸드!",	//INVITE_QUICKHAND_MSG
				"수락",	//INVITE_QUICKHAND_MSG2
				"님이 초대를 거절 했습니다.",	//INVITE_DENY
				"님이 게임을 도전 했습니다.",	//INVITE_GAME
				"현재 방이 존재하지 않습니다.", //NO_ROOM
				"새로운 동영상 광고를\n불러오는 중이거나,\n혹은 더 이상 시청할 수 있는\n동영상 광고가 없습니다.", //NO_AD
				"옵션에서 광고 수신 차단\n설정을 해제해주세요.", //NO_SHOW
				"복사되었습니다.", //CLIPBOARD
				"친구 초대 선물로 100\n   칩을 받았습니다.", //INVITE_GIFT
				"친구 초대 선물로 {0}\n   칩을 받았습니다.", //INVITE_GIFT2
				" 친구에게 " + strGameName + "를 추천하세요.\n아래 주소를 통해 게임이 설치될 때마다\n              50 칩을 보상을 얻고,\n            설치한 친구는 100 칩을\n                       받게 됩니다." ,//CLIPBOARD_MSG1
				"새로운 버젼을 받으셔야 합니다.", //NEW_VERSION1
				"업데이트", //NEW_VERSION2
				"PvP에서 {0}회 승리!", // WIN_ACHIVE_COMPLETE_MSG1
				"이 배지를 장착하시겠습니까?", // WIN_ACHIVE_COMPLETE_MSG2
				"PvP에서 {0}회 승리시", // WIN_ACHIVE_MSG1
				"획득할 수 있습니다.", // WIN_ACHIVE_MSG2
				"  선택된 카드를", // SELECT_CARD_BUY_MSG1
				"구매하시겠습니까?", // SELECT_CARD_BUY_MSG2
				"  선택된 카드를", // SELECT_CARD_USE_MSG1
				"사용하시겠습니까?", // SELECT_CARD_USE_MSG2
				"{0}", // SELECT_SPADE_BUY_MSG1
				"칩을 구매하시겠습니까?", // SELECT_SPADE_BUY_MSG2
				"선택한 메뉴를 실행하기 위한\n      칩이 부족합니다.", //CHIP_NOT_IN
				"기본 카드를 사용하시겠습니까?", // DEFAULT_CARD
				"\n\n          배지를 획득했습니다!\n지금 바로 장착하러 가시겠습니까?", // LVICON_LEVELUP
				"현재 동영상 광고 수신을 차단 중입니다.\n              차단 옵션을 해제하고\n        바로 광고를 시청하시겠습니까?", // AD_RELEASE_MSG
				"삽입광고를 삭제를 구매하시겠습니까?", // BUY_ADFREE
				"스페이드 {0}개를 구매하시겠습니까?", // BUY_SPADE_MSG
				"칩 {0}개를 구매하시겠습니까?", // BUY_CHIP_MSG
				"구글+ 로그인이 필요합니다."}; // YOU_ARE_GUEST

	/// <summary>
	/// English table, regular build, also used for every locale def.getString does not list.
	/// INFO_AGREE, INFO_RANK_KOREA_TEXT, FB_WITHOUT and INAPP_PURCHASE1 are empty strings and
	/// INAPP_PURCHASE2 is a single space. These still hold their slots, because removing any entry
	/// would shift every later index by one.
	/// </summary>
	public static string[] txtRscEN = {"Do you want to quit?",	//QUIT
				"ManaStone",	//COIN
				"Seed",	//SEED
				"ea",	//EA
				"Receiving rank data...",	//RECEIVE_RANK
				"No Rank",	//NORANK
				"'s victory.",	//WIN
				"'s defeat.",	//LOSS
				"Touch ID Input",	//ID_INPUT
				"ID English, numbers only(MAX 8)",	//ID_CAN_INPUT
				"Photo not registered. \n pictures, please register.",	//PICTURE_SELECT_ERROR
				"ID not registered.\nID, please register first.",	//ID_NOT_INPUT_ERROR
				"To execute the selected menu\nSpade is low.\nDo you want to charge a spade?",	//SPADE_NOT_IN_SHOP
				"Finding opponent for Match",	//DLG_MATCH
				"To execute the selected menu\nSpade is low.",	//SPADE_NOT_IN
				"Waiting for the response.",	//REMATCH_WAITING
				" requested a rematch\n              Will you accept?\n\n",	//REMATCH_RECEIVE
				"Opponent was out of the room.",	//OTHER_DISCONNECT
				"Opponent was treated to give up.",	//OTHER_DISCONNECT_LOSE
				"Connection Error.",	//NETWORK_NOT_CONNECT
				"Waiting for the response...",	//GAME_WATING
				"You can't play the PvP before\nyou clear the stage 1 of PvE.",	//NETWORK_GAME_LIMIT
				"If you don't response within 5 sec,\n it will be automatically rejected.)",	//REMATCH_RECEIVE_COUNT
				"Do you really want to\n initialize your game?\nAll data will be deleted,\n even your purchases.",	//DATA_INITIAL
				"You have not enough Spade.\nYou can buy more\nSpade at the shop.",	//GAMEIN_SPADE_NOT
				"Are you sure want to buy?", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				" ",	//INAPP_PURCHASE2
				"Information change needs 10 Spade.\n   Would you want to chage?",	//ID_CHANGE_INFO
				string.Empty,	//INFO_AGREE
				string.Empty, //INFO_RANK_KOREA_TEXT
				"Days left", //INFO_RANK_REMIND_DAY
				"Hours left", //INFO_RANK_REMIND_HOUR;
				"Minutes left",	//INFO_RANK_REMIND_MINUTE,
				"\nChips will be reset every monday\n4o'clock(Korea standard time,\nGMT+9). Then player's Chips are\nall deleted,and get the Chips of\nsame number of Level×10.",	//INFO_RANK_INFOMATION
				"You've got",	//INFO_TAP_COININFO1
				"Spade bonus.",	//INFO_TAP_COININFO2
				"Connecting to server...",	//FB_LOGIN
				"Facebook Login Failed.",	//FB_LOGIN_FAILED
				"Facebook data load failure.",	//FB_NODATA
				string.Empty,	//FB_WITHOUT
				"You got the 5 Spade as a reward.",	//FB_MATCH_END
				"Solitaire Quick hand",	//FB_REWARD
				"Clear the",	//FB_APPNAME
				"Level up to",	//FB_CAPTION_MSG1
				"stage in Solitaire Quick hand!",	//FB_CAPTION_MSG2
				"in Solitaire Quick hand!",	//FB_DESCRIPTION
				"Have you ever played a puzzle game? Did you just play a game where you touch the pieces? Now, let’s drag the pieces to connect!",	//INVITE_QUICKHAND_MSG
				"Accept",	//INVITE_QUICKHAND_MSG2
				"Declined the invitation.",	//INVITE_DENY
				"is challenging you to a game!",	//INVITE_GAME
				"Currently there is no room.", //NO_ROOM
				"Loading a new video ad now,\nor there is no more video ads\nthat you can watch.", //NO_AD
				"Please uncheck the setting of\nBlock to receive the video ads\nat option menu.", //NO_SHOW
				"Copied.", //CLIPBOARD
				"Reward for an invitation.\n       100 Chips.", //INVITE_GIFT
				"Reward for an invitation.\n       {0} Chips.", //INVITE_GIFT2
				"Copy the download link of this game,\n and send to your friends. If your\n friend download through the link,\nyou'll get 50 Chips at once. And\n your friend will get 100 Chips.", //CLIPBOARD_MSG1
				"Should download new version.", //NEW_VERSION1
				"Updates", //NEW_VERSION2
				"You {0} times win in PvP", // WIN_ACHIVE_COMPLETE_MSG1
				"Do you wearing this badge?", // WIN_ACHIVE_COMPLETE_MSG2
				"You can earn this badge when", // WIN_ACHIVE_MSG1
				"you win {0} times in PvP.", // WIN_ACHIVE_MSG2
				"Do you want to buy", // SELECT_CARD_BUY_MSG1
				"the selected card?", // SELECT_CARD_BUY_MSG2
				"Do you want to use", // SELECT_CARD_USE_MSG1
				"the selected card?", // SELECT_CARD_USE_MSG2
				"Do you want to buy the {0}", // SELECT_SPADE_BUY_MSG1
				"      Chip with {0}?", // SELECT_SPADE_BUY_MSG2
				"The Chip is not enough.", //CHIP_NOT_IN
				"Do you want to use\n  the default card?", // DEFAULT_CARD
				"\n\n        You earned a new badge!\nDo you want to go to wear the badge?", // LVICON_LEVELUP
				"The reception of the video ads option\nis blocked. Do you want to disable the\nblocking option, and view the ads now?", // AD_RELEASE_MSG
				"Are you sure you want to\nbuy the deletion of\nthe insertion ad?", // BUY_ADFREE
				"Do you want to buy the {0} Spade?", //BUY_SPADE_MSG
				"Do you want to buy the {0} Chip?", //BUY_CHIP_MSG
				"You have to login as Google account."}; // YOU_ARE_GUEST

	/// <summary>
	/// Japanese table, regular build. INFO_AGREE, INFO_RANK_KOREA_TEXT and FB_WITHOUT are empty
	/// placeholders here too. SELECT_SPADE_BUY_MSG1 uses both {0} and {1}, so formatting it with a
	/// single argument throws FormatException.
	/// </summary>
	public static string[] txtRscJA = {"ゲームを終了しますか？",	//QUIT
				"マナストーン",	//COIN
				"種",	//SEED
				"個",	//EA
				"ランキングデータローディング中",	//RECEIVE_RANK
				"順位無し",	//NORANK
				"様の勝利です。",	//WIN
				"様の敗北です。",	//LOSS
				"ID入力 ",	//ID_INPUT
				"ID英語と数字だけ可能（最大8字）",	//ID_CAN_INPUT
				"写真が登録できませんでした。 \n 写真を登録してください。",	//PICTURE_SELECT_ERROR
				"IDが入力できませんでした。 \n(日本語IDは使用できません。)\n IDを登録してください。",	//ID_NOT_INPUT_ERROR
				"選択したメニューを実行するための\n   スペードが足りません。\nスペードをチャージしますか？",	//SPADE_NOT_IN_SHOP
				"対戦相手を探しています。",	//DLG_MATCH
				"選択したメニューを実行するための\n   スペードが足りません。",	//SPADE_NOT_IN
				"様の応答を\n 待っています。",	//REMATCH_WAITING
				"様が再対決要請を\nしました。 受諾しますか？\n\n",	//REMATCH_RECEIVE
				"相手が部屋を出ました。",	//OTHER_DISCONNECT
				"相手の棄権敗になります。",	//OTHER_DISCONNECT_LOSE
				"ネットワークに繋がれません。",	//NETWORK_NOT_CONNECT
				" 相手の応答を待っています。",	//GAME_WATING
				"PvEステージ１を完了する前には\n  PvP対戦は利用できません。",	//NETWORK_GAME_LIMIT
				"5秒以内に応答がない場合 \n 自動で拒絶になります。)",	//REMATCH_RECEIVE_COUNT
				"ゲームをリセットすると保有して\n   いたアイテムと対戦記録など\nのすべての情報が初期化されます。\n      本当にリセットしますか？",	//DATA_INITIAL
				"スペードが足りないため\nゲームを始めません。\n商店でスペードを充電してください。",	//GAMEIN_SPADE_NOT
				"個を充電しますか？", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"スペード",	//INAPP_PURCHASE2
				"情報変更にはスペード\n10個が消耗されます。\n進行しますか？",	//ID_CHANGE_INFO
				string.Empty,	//INFO_AGREE
				string.Empty, //INFO_RANK_KOREA_TEXT
				"日後", //INFO_RANK_REMIND_DAY
				"時後", //INFO_RANK_REMIND_HOUR;
				"分後",	//INFO_RANK_REMIND_MINUTE,
				"\n毎週月曜日午前4時にチップﾞかﾞ\nリセットされます.ランキンクﾞ\nリセットの時、所持中のチップﾞは\n全て消去され、フﾟレイヤーのレヘﾞル\n×10のチップﾞかﾞ支給されます。",	//INFO_RANK_INFOMATION
				"スペードが ",	//INFO_TAP_COININFO1
				"個増えました",	//INFO_TAP_COININFO2
				"Facebook　ログイン中...",	//FB_LOGIN
				"Facebook　ログイン失敗",	//FB_LOGIN_FAILED
				"Facebookデータロード失敗",	//FB_NODATA
				string.Empty,	//FB_WITHOUT
				"報酬としてスペードが5個増えました",	//FB_MATCH_END
				"VS SPEED CARD",	//FB_REWARD
				"ソリティア・クイックハンドで",	//FB_APPNAME
				"ソリティア・クイックハンドで",	//FB_CAPTION_MSG1
				"ステージをクリアしました！",	//FB_CAPTION_MSG2
				"レベルになりました！",	//FB_DESCRIPTION
				"地味に考えだけをするカードゲームはやめて!!手が早くないと勝てないネットワークカードゲーム、ソリティア・クイックハンド!",	//INVITE_QUICKHAND_MSG
				"受け入れる",	//INVITE_QUICKHAND_MSG2
				"さんが招待を辞退しました。",	//INVITE_DENY
				"ゲームにあなたに挑戦されている!",	//INVITE_GAME
				"現在の部屋が存在しません。", //NO_ROOM
				"新しい動画広告を\nロードしているか、\nあるいはそれ以上視聴できる\n動画広告がありません。", //NO_AD
				"オプションで、動画広告の\n受信をブロックの\nチェックを外してください。", //NO_SHOW
				"コピーされました。", //CLIPBOARD
				"友達を招待ギフトとして100\nチップを受けました。", //INVITE_GIFT
				"友達を招待ギフトとして{0}\nチップを受けました。", //INVITE_GIFT2
				"   友達にゲームをお勧めします。\n 以下のアドレスを使用してゲームが\n インストールされるたびに一人当り\n 50チップの補償を得、インストール\n した友人は100チップを取得します。", //CLIPBOARD_MSG1
				"Should download new version.", //NEW_VERSION1
				"Updates", //NEW_VERSION2
				"PvPで{0}回勝利！", // WIN_ACHIVE_COMPLETE_MSG1
				"このバッジを装着しますか？", // WIN_ACHIVE_COMPLETE_MSG2
				"PvPで{0}回勝利", // WIN_ACHIVE_MSG1
				"すると獲得できます。", // WIN_ACHIVE_MSG2
				"選択したカードを", // SELECT_CARD_BUY_MSG1
				" 購入しますか？", // SELECT_CARD_BUY_MSG2
				"選択したカードを", // SELECT_CARD_USE_MSG1
				" 使用しますか？", // SELECT_CARD_USE_MSG2
				"¥{0}で {1}", // SELECT_SPADE_BUY_MSG1
				"チップを購入しますか？", // SELECT_SPADE_BUY_MSG2
				"  選択したメニューを\n実行するためのチップが\n       不足します。", //CHIP_NOT_IN
				"基本的なカードを\n使用しますか？", // DEFAULT_CARD
				"\n\n\nバッジを獲得しました！\n今すぐ装着しに行くか？", // LVICON_LEVELUP
				"                 現在,\n動画広告の受信をブロックしています\n   ブロックオプションを無効にして,\n         すぐに広告を見ますか？", // AD_RELEASE_MSG
				"挿入広告の\n削除を購入しますか？", // BUY_ADFREE
				"{0}スペードを購入しますか？", //BUY_SPADE_MSG
				"{0}チップを購入しますか？", //BUY_CHIP_MSG
				"Google +アカウントにログインする必要があります。"}; // YOU_ARE_GUEST

	/// <summary>
	/// Simplified Chinese table, regular build. SELECT_SPADE_BUY_MSG1 refers only to {1}, so
	/// string.Format still needs two arguments. Format(text, a, b) shows b, and Format(text, a)
	/// throws FormatException.
	/// </summary>
	public static string[] txtRscCN = {"您要退出吗？",	//QUIT
				"ManaStone",	//COIN
				"种子",	//SEED
				"个",	//EA
				"正在接受排名数据...",	//RECEIVE_RANK
				"没有排名",	//NORANK
				"您的胜利次数为...",	//WIN
				"您的失败次数为...",	//LOSS
				"输入账号",	//ID_INPUT
				"账号只能为英文字母和数字最多8个字母。",	//ID_CAN_INPUT
				"您没有登入照片\n请登入照片",	//PICTURE_SELECT_ERROR
				"您没有输入账号\n（不能输入韩文账号）。",	//ID_NOT_INPUT_ERROR
				"为了运行您选择的功能您没\n有足够的黑桃是否购买黑桃？",	//SPADE_NOT_IN_SHOP
				"正在寻找对手…",	//DLG_MATCH
				"您没有足够黑桃运行选择的功能。",	//SPADE_NOT_IN
				"的应答正在等待。",	//REMATCH_WAITING
				"对手要求重赛。\n您会接受吗？\n\n",	//REMATCH_RECEIVE
				"对手退出房间。",	//OTHER_DISCONNECT
				"判定为对手的弃权败。",	//OTHER_DISCONNECT_LOSE
				"网络错误",	//NETWORK_NOT_CONNECT
				"正在等待对方应答...",	//GAME_WATING
				"在您进行PVP模式之前\n请先通关stage1。",	//NETWORK_GAME_LIMIT
				"秒内没有应答\n就会视为自动拒绝。)",	//REMATCH_RECEIVE_COUNT
				"您真的想初始化您的游戏吗？\n所有的数据将被删除包括道具和对战记录。",	//DATA_INITIAL
				"你有没有足够的黑桃。\n你可以在商店购买更多黑桃。",	//GAMEIN_SPADE_NOT
				"您要用现金充值吗？", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"黑桃",	//INAPP_PURCHASE2
				"如果要更改信息将会消耗\n10个黑桃您要修改吗？",	//ID_CHANGE_INFO
				"没有全部同意。",	//INFO_AGREE
				"剩余时间: ", //INFO_RANK_KOREA_TEXT
				"日", //INFO_RANK_REMIND_DAY
				"时间", //INFO_RANK_REMIND_HOUR;
				"分",	//INFO_RANK_REMIND_MINUTE,
				"\n每周一上午4点将重置筹码\n重置时持有的筹码将会消失\n将会给您玩家等级×10个的筹码。",	//INFO_RANK_INFOMATION
				"获得了",	//INFO_TAP_COININFO1
				"个黑桃。",	//INFO_TAP_COININFO2
				"连接到Facebook...",	//FB_LOGIN
				"Facebook登录失败。",	//FB_LOGIN_FAILED
				"Facebook数据加载失败。",	//FB_NODATA
				"在没有Facebook数据的情况下进行游戏",	//FB_WITHOUT
				"你得到了5个黑桃作为奖励。",	//FB_MATCH_END
				"VS SPEEDCARD",	//FB_REWARD
				"…在快速纸牌中",	//FB_APPNAME
				"…在快速纸牌中",	//FB_CAPTION_MSG1
				"通关了!",	//FB_CAPTION_MSG2
				"等级!",	//FB_DESCRIPTION
				"慢吞吞的纸牌游戏已经不复存在！！快速、刺激的多人纸牌游戏VS SPEEDCARD期待您的加入！",	//INVITE_QUICKHAND_MSG
				"接受",	//INVITE_QUICKHAND_MSG2
				"拒绝了邀请",	//INVITE_DENY
				"接受了您的挑战！",	//INVITE_GAME
				"现在没有可以加入的房间。", //NO_ROOM
				"加载新的视频广告\n或者没有更多的视频广告\n您可以观看。", //NO_AD
				"请在设定中\n解除禁止接受广告的选项。", //NO_SHOW
				"已复制。", //CLIPBOARD
				"作为邀请朋友的奖励\n您收到了100个筹码。", //INVITE_GIFT
				"作为邀请朋友的奖励\n您收到了50个筹码。", //INVITE_GIFT2
				"给您的朋友推荐VS SPEEDCARD吧。\n如果用以下地址安装游戏\n每安装一次就会赠送您50个筹码\n安装的朋友会获得100个筹码。", //CLIPBOARD_MSG1
				"必须安装新版本。", //NEW_VERSION1
				"更新", //NEW_VERSION2
				"在PVP模式中获得{0}次胜利！", // WIN_ACHIVE_COMPLETE_MSG1
				"要佩戴这个徽章吗?", // WIN_ACHIVE_COMPLETE_MSG2
				"在PVP模式中获得{0}次胜利时，", // WIN_ACHIVE_MSG1
				"你可以获取。", // WIN_ACHIVE_MSG2
				"  你想购买", // SELECT_CARD_BUY_MSG1
				"选定的卡牌吗？", // SELECT_CARD_BUY_MSG2
				"  您确定要使用", // SELECT_CARD_USE_MSG1
				"选定的卡牌吗？", // SELECT_CARD_USE_MSG2
				"购买{1}", // SELECT_SPADE_BUY_MSG1
				"个筹码吗？", // SELECT_SPADE_BUY_MSG2
				"没有足够的筹码\n运行选择项目。", //CHIP_NOT_IN
				"要使用基本卡牌吗?", // DEFAULT_CARD
				"\n\n          您赢得了一个新的徽章！\n您想要现在去佩戴徽章吗？", // LVICON_LEVELUP
				"现在处于禁止接受广告状态。\n              您要解除禁止\n        马上观看广告吗？", // AD_RELEASE_MSG
				"您想要购买删除广告功能吗?", // BUY_ADFREE
				"购买{0}个黑桃吗？", //BUY_SPADE_MSG
				"购买{0}个筹码吗？", //BUY_CHIP_MSG
				"你需要用谷歌登录。"}; // YOU_ARE_GUEST

	/// <summary>
	/// Traditional Chinese table, regular build. It follows txtRscCN entry for entry, including the
	/// lone {1} in SELECT_SPADE_BUY_MSG1, so the same formatting rules apply.
	/// </summary>
	public static string[] txtRscTW = {"您要退出嗎？",	//QUIT
				"ManaStone",	//COIN
				"種子",	//SEED
				"個",	//EA
				"正在接受排名數據...",	//RECEIVE_RANK
				"沒有排名",	//NORANK
				"您的勝利次數爲...",	//WIN
				"您的失敗次數爲...",	//LOSS
				"輸入賬號",	//ID_INPUT
				"賬號只能爲英文字母和數字最多8個字母。",	//ID_CAN_INPUT
				"您沒有登入照片\n請登入照片",	//PICTURE_SELECT_ERROR
				"您沒有輸入賬號\n（不能輸入韓文賬號）。",	//ID_NOT_INPUT_ERROR
				"爲了運行您選擇的功能您沒\n有足夠的黑桃是否購買黑桃？",	//SPADE_NOT_IN_SHOP
				"正在尋找對手…",	//DLG_MATCH
				"您沒有足夠黑桃運行選擇的功能。",	//SPADE_NOT_IN
				"的應答正在等待。",	//REMATCH_WAITING
				"對手要求重賽。\n您會接受嗎？\n\n",	//REMATCH_RECEIVE
				"對手退出房間。",	//OTHER_DISCONNECT
				"判定爲對手的棄權敗。",	//OTHER_DISCONNECT_LOSE
				"網絡錯誤",	//NETWORK_NOT_CONNECT
				"正在等待對方應答...",	//GAME_WATING
				"在您進行PVP模式之前\n請先通關stage1。",	//NETWORK_GAME_LIMIT
				"秒內沒有應答\n就會視爲自動拒絕。)",	//REMATCH_RECEIVE_COUNT
				"您真的想初始化您的遊戲嗎？\n所有的數據將被刪除包括道具和對戰記錄。",	//DATA_INITIAL
				"你有沒有足夠的黑桃。\n你可以在商店購買更多黑桃。",	//GAMEIN_SPADE_NOT
				"您要用現金充值嗎？", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"黑桃",	//INAPP_PURCHASE2
				"如果要更改信息將會消耗\n10個黑桃您要修改嗎？",	//ID_CHANGE_INFO
				"沒有全部同意。",	//INFO_AGREE
				"剩余時間: ", //INFO_RANK_KOREA_TEXT
				"日", //INFO_RANK_REMIND_DAY
				"時間", //INFO_RANK_REMIND_HOUR;
				"分",	//INFO_RANK_REMIND_MINUTE,
				"\n每周一上午4點將重置籌碼\n重置時持有的籌碼將會消失\n將會給您玩家等級×10個的籌碼。",	//INFO_RANK_INFOMATION
				"獲得了",	//INFO_TAP_COININFO1
				"個黑桃。",	//INFO_TAP_COININFO2
				"連接到Facebook...",	//FB_LOGIN
				"Facebook登錄失敗。",	//FB_LOGIN_FAILED
				"Facebook數據加載失敗。",	//FB_NODATA
				"在沒有Facebook數據的情況下進行遊戲",	//FB_WITHOUT
				"你得到了5個黑桃作爲獎勵。",	//FB_MATCH_END
				"VS SPEEDCARD",	//FB_REWARD
				"…在快速紙牌中",	//FB_APPNAME
				"…在快速紙牌中",	//FB_CAPTION_MSG1
				"通關了!",	//FB_CAPTION_MSG2
				"等級!",	//FB_DESCRIPTION
				"慢吞吞的紙牌遊戲已經不複存在！！快速、刺激的多人紙牌遊戲VS SPEEDCARD期待您的加入！",	//INVITE_QUICKHAND_MSG
				"接受",	//INVITE_QUICKHAND_MSG2
				"拒絕了邀請",	//INVITE_DENY
				"接受了您的挑戰！",	//INVITE_GAME
				"現在沒有可以加入的房間。", //NO_ROOM
				"加載新的視頻廣告\n或者沒有更多的視頻廣告\n您可以觀看。", //NO_AD
				"請在設定中\n解除禁止接受廣告的選項。", //NO_SHOW
				"已複制。", //CLIPBOARD
				"作爲邀請朋友的獎勵\n您收到了100個籌碼。", //INVITE_GIFT
				"作爲邀請朋友的獎勵\n您收到了50個籌碼。", //INVITE_GIFT2
				"給您的朋友推薦VS SPEEDCARD吧。\n如果用以下地址安裝遊戲\n每安裝一次就會贈送您50個籌碼\n安裝的朋友會獲得100個籌碼。", //CLIPBOARD_MSG1
				"必須安裝新版本。", //NEW_VERSION1
				"更新", //NEW_VERSION2
				"在PVP模式中獲得{0}次勝利！", // WIN_ACHIVE_COMPLETE_MSG1
				"要佩戴這個徽章嗎?", // WIN_ACHIVE_COMPLETE_MSG2
				"在PVP模式中獲得{0}次勝利時，", // WIN_ACHIVE_MSG1
				"你可以獲取。", // WIN_ACHIVE_MSG2
				"  你想購買", // SELECT_CARD_BUY_MSG1
				"選定的卡牌嗎？", // SELECT_CARD_BUY_MSG2
				"  您確定要使用", // SELECT_CARD_USE_MSG1
				"選定的卡牌嗎？", // SELECT_CARD_USE_MSG2
				"購買{1}", // SELECT_SPADE_BUY_MSG1
				"個籌碼嗎？", // SELECT_SPADE_BUY_MSG2
				"沒有足夠的籌碼\n運行選擇項目。", //CHIP_NOT_IN
				"要使用基本卡牌嗎?", // DEFAULT_CARD
				"\n\n          您贏得了一個新的徽章！\n您想要現在去佩戴徽章嗎？", // LVICON_LEVELUP
				"現在處于禁止接受廣告狀態。\n              您要解除禁止\n        馬上觀看廣告嗎？", // AD_RELEASE_MSG
				"您想要購買刪除廣告功能嗎?", // BUY_ADFREE
				"購買{0}個黑桃嗎？", //BUY_SPADE_MSG
				"購買{0}個籌碼嗎？", //BUY_CHIP_MSG
				"你需要用谷歌登錄。"}; // YOU_ARE_GUEST

	/// <summary>
	/// Korean table for the kids build, chosen when def.bKidVersion is true. It differs from
	/// txtRscKO in naming the chip currency 보석 in the reset, invite, shop and purchase texts, and
	/// in ending INAPP_PURCHASE with a line break. Its CLIPBOARD_MSG1 also concatenates strGameName
	/// once at initialization.
	/// </summary>
	public static string[] txtRscKO_KID = {"게임을 종료하시겠습니까?",	//QUIT
				"마나스톤",	//COIN
				"씨앗",	//SEED
				"개",	//EA
				"랭킹데이터 받는 중...",	//RECEIVE_RANK
				"순위없음",	//NORANK
				"님의 승리입니다.",	//WIN
				"님의 패배입니다.",	//LOSS
				"ID 입력",	//ID_INPUT
				"ID 영어와 숫자만 가능 (최대 8)",	//ID_CAN_INPUT
				"사진이 등록 되지 않았습니다. \n     사진을 등록해 주세요.",	//PICTURE_SELECT_ERROR
				"      아이디가 입력 되지 않았습니다. \n(한글 아이디는 사용하실 수 없습니다.)\n\n          아이디를 등록해 주세요.",	//ID_NOT_INPUT_ERROR
				"선택한 메뉴를 실행하기 위한\n   스페이드가 부족합니다.\n스페이드를 충전하시겠습니까?",	//SPADE_NOT_IN_SHOP
				"대전 상대를 찾고 있습니다.",	//DLG_MATCH
				"선택한 메뉴를 실행하기 위한\n   스페이드가 부족합니다.",	//SPADE_NOT_IN
				"님의 응답을 \n기다리는 중입니다.",	//REMATCH_WAITING
				"님께서 재대결을 요청\n했습니다. 수락하시겠습니까?\n\n",	//REMATCH_RECEIVE
				"상대가 방에서 나갔습니다.",	//OTHER_DISCONNECT
				"상대의 기권패로 처리됩니다.",	//OTHER_DISCONNECT_LOSE
				"네트웍에 연결할 수 없습니다.",	//NETWORK_NOT_CONNECT
				"상대방의 응답을 기다리는 중입니다...",	//GAME_WATING
				"PvE 스테이지 1을 완료하기 전에는\n  PvP 대전이 불가능합니다.",	//NETWORK_GAME_LIMIT
				"초 이내에 응답이 없을 경우 \n     자동으로 거절됩니다.)",	//REMATCH_RECEIVE_COUNT
				"게임 초기화 시 보유하던 \n아이템과 대전기록 등\n모든 정보가 초기화됩니다. \n정말 초기화하시겠습니까?",	//DATA_INITIAL
				"      스페이드가 부족하여 \n   게임을 다시할수 없습니다.\n\n상점에서 스페이드를 충전하세요.",	//GAMEIN_SPADE_NOT
				"개를 충전하시겠습니까?\n", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"스페이드",	//INAPP_PURCHASE2
				"정보 변경에 스페이드\n  10개가 소모됩니다. \n  진행하시겠습니까?",	//ID_CHANGE_INFO
				"모두 동의하지 않으셨습니다.",	//INFO_AGREE
				"남은 시간: ", //INFO_RANK_KOREA_TEXT
				"일", //INFO_RANK_REMIND_DAY
				"시간", //INFO_RANK_REMIND_HOUR;
				"분",	//INFO_RANK_REMIND_MINUTE,
				"\n매주 월요일 오전4시 보석 정보가\n초기화됩니다.초기화 시 소지중인\n보석은 모두 삭제되며,\n플레이어의 레벨×10개의\n보석이 주어집니다.",	//INFO_RANK_INFOMATION
				"스페이드가 ",	//INFO_TAP_COININFO1
				"개 늘었습니다.",	//INFO_TAP_COININFO2
				"페이스북에\n로그인 중입니다.",	//FB_LOGIN
				"페이스북에\n로그인 실패하였습니다.",	//FB_LOGIN_FAILED
				"페이스북 데이터를\n로드하지 못하였습니다.",	//FB_NODATA
				"페이스북 로그인 없이 게임을 시작합니다.",	//FB_WITHOUT
				"보상으로 스페이드 5개를 받았습니다.",	//FB_MATCH_END
				"VS 스피드 카드",	//FB_REWARD
				"님이 솔리테어 퀵핸드에서",	//FB_APPNAME
				"님이 솔리테어 퀵핸드에서",	//FB_CAPTION_MSG1
				"스테이지를 클리어 하였습니다!",	//FB_CAPTION_MSG2
				"레벨이 되었습니다!",	//FB_DESCRIPTION
				"세월아 네월아 생각만 하는 카드게임은 이제 그만!! 빨라야 이기는 네트워크 카드게임, 솔리테어 퀵핸드!",	//INVITE_QUICKHAND_MSG
				"수락",	//INVITE_QUICKHAND_MSG2
				"님이 초대를 거절 했습니다.",	//INVITE_DENY
				"님이 게임을 도전 했습니다.",	//INVITE_GAME
				"현재 방이 존재하지 않습니다.", //NO_ROOM
				"새로운 동영상 광고를\n불러오는 중이거나,\n혹은 더 이상 시청할 수 있는\n동영상 광고가 없습니다.", //NO_AD
				"옵션에서 광고 수신 차단\n설정을 해제해주세요.", //NO_SHOW
				"복사되었습니다.", //CLIPBOARD
				"친구 초대 선물로 100\n  보석을 받았습니다.", //INVITE_GIFT
				"친구 초대 선물로 {0}\n  보석을 받았습니다.", //INVITE_GIFT2
				" 친구에게 " + strGameName + "를 추천하세요.\n아래 주소를 통해 게임이 설치될 때마다\n           50 보석을 보상을 얻고,\n         설치한 친구는 100 보석을\n                     받게 됩니다." ,//CLIPBOARD_MSG1
				"새로운 버젼을 받으셔야 합니다.", //NEW_VERSION1
				"업데이트", //NEW_VERSION2
				"PvP에서 {0}회 승리!", // WIN_ACHIVE_COMPLETE_MSG1
				"이 배지를 장착하시겠습니까?", // WIN_ACHIVE_COMPLETE_MSG2
				"PvP에서 {0}회 승리시", // WIN_ACHIVE_MSG1
				"획득할 수 있습니다.", // WIN_ACHIVE_MSG2
				"  선택된 카드를", // SELECT_CARD_BUY_MSG1
				"구매하시겠습니까?", // SELECT_CARD_BUY_MSG2
				"  선택된 카드를", // SELECT_CARD_USE_MSG1
				"사용하시겠습니까?", // SELECT_CARD_USE_MSG2
				"{0}", // SELECT_SPADE_BUY_MSG1
				"보석을 구매하시겠습니까?", // SELECT_SPADE_BUY_MSG2
				"선택한 메뉴를 실행하기 위한\n       보석이 부족합니다.", //CHIP_NOT_IN
				"기본 카드를 사용하시겠습니까?", // DEFAULT_CARD
				"\n\n          배지를 획득했습니다!\n지금 바로 장착하러 가시겠습니까?", // LVICON_LEVELUP
				"현재 동영상 광고 수신을 차단 중입니다.\n              차단 옵션을 해제하고\n        바로 광고를 시청하시겠습니까?", // AD_RELEASE_MSG
				"삽입광고를 삭제를 구매하시겠습니까?", // BUY_ADFREE
				"스페이드 {0}개를 구매하시겠습니까?", // BUY_SPADE_MSG
				"보석 {0}개를 구매하시겠습니까?", // BUY_CHIP_MSG
				"구글+ 로그인이 필요합니다."}; // YOU_ARE_GUEST

	/// <summary>
	/// English kids table. Chips are named Jewels in the reset, invite, shop and purchase texts.
	/// SELECT_SPADE_BUY_MSG2 carries a {0}, so that second line needs the format argument as well,
	/// as in txtRscEN.
	/// </summary>
	public static string[] txtRscEN_KID = {"Do you want to quit?",	//QUIT
				"ManaStone",	//COIN
				"Seed",	//SEED
				"ea",	//EA
				"Receiving rank data...",	//RECEIVE_RANK
				"No Rank",	//NORANK
				"'s victory.",	//WIN
				"'s defeat.",	//LOSS
				"Touch ID Input",	//ID_INPUT
				"ID English, numbers only(MAX 8)",	//ID_CAN_INPUT
				"Photo not registered. \n pictures, please register.",	//PICTURE_SELECT_ERROR
				"ID not registered.\nID, please register first.",	//ID_NOT_INPUT_ERROR
				"To execute the selected menu\nSpade is low.\nDo you want to charge a spade?",	//SPADE_NOT_IN_SHOP
				"Finding opponent for Match",	//DLG_MATCH
				"To execute the selected menu\nSpade is low.",	//SPADE_NOT_IN
				"Waiting for the response.",	//REMATCH_WAITING
				" requested a rematch\n              Will you accept?\n\n",	//REMATCH_RECEIVE
				"Opponent was out of the room.",	//OTHER_DISCONNECT
				"Opponent was treated to give up.",	//OTHER_DISCONNECT_LOSE
				"Connection Error.",	//NETWORK_NOT_CONNECT
				"Waiting for the response...",	//GAME_WATING
				"You can't play the PvP before\nyou clear the stage 1 of PvE.",	//NETWORK_GAME_LIMIT
				"If you don't response within 5 sec,\n it will be automatically rejected.)",	//REMATCH_RECEIVE_COUNT
				"Do you really want to\n initialize your game?\nAll data will be deleted,\n even your purchases.",	//DATA_INITIAL
				"You have not enough Spade.\nYou can buy more\nSpade at the shop.",	//GAMEIN_SPADE_NOT
				"Are you sure want to buy?", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				" ",	//INAPP_PURCHASE2
				"Information change needs 10 Spade.\n   Would you want to chage?",	//ID_CHANGE_INFO
				string.Empty,	//INFO_AGREE
				string.Empty, //INFO_RANK_KOREA_TEXT
				"Days left", //INFO_RANK_REMIND_DAY
				"Hours left", //INFO_RANK_REMIND_HOUR;
				"Minutes left",	//INFO_RANK_REMIND_MINUTE,
				"\nJewels will be reset every monday\n4o'clock(Korea standard time,\nGMT+9). Then player's Jewels are\nall deleted,and get the Jewels of\nsame number of Level×10.",	//INFO_RANK_INFOMATION
				"You've got",	//INFO_TAP_COININFO1
				"Spade bonus.",	//INFO_TAP_COININFO2
				"Connecting to server...",	//FB_LOGIN
				"Facebook Login Failed.",	//FB_LOGIN_FAILED
				"Facebook data load failure.",	//FB_NODATA
				string.Empty,	//FB_WITHOUT
				"You got the 5 Spade as a reward.",	//FB_MATCH_END
				"Solitaire Quick hand",	//FB_REWARD
				"Clear the",	//FB_APPNAME
				"Level up to",	//FB_CAPTION_MSG1
				"stage in Solitaire Quick hand!",	//FB_CAPTION_MSG2
				"in Solitaire Quick hand!",	//FB_DESCRIPTION
				"Have you ever played a puzzle game? Did you just play a game where you touch the pieces? Now, let’s drag the pieces to connect!",	//INVITE_QUICKHAND_MSG
				"Accept",	//INVITE_QUICKHAND_MSG2
				"Declined the invitation.",	//INVITE_DENY
				"is challenging you to a game!",	//INVITE_GAME
				"Currently there is no room.", //NO_ROOM
				"Loading a new video ad now,\nor there is no more video ads\nthat you can watch.", //NO_AD
				"Please uncheck the setting of\nBlock to receive the video ads\nat option menu.", //NO_SHOW
				"Copied.", //CLIPBOARD
				"Reward for an invitation.\n     100 Jewels.", //INVITE_GIFT
				"Reward for an invitation.\n     {0} Jewels.", //INVITE_GIFT2
				"Copy the download link of this game,\n and send to your friends. If your\n friend download through the link,\nyou'll get 50 Jewels at once. And\n your friend will get 100 Jewels.", //CLIPBOARD_MSG1
				"Should download new version.", //NEW_VERSION1
				"Updates", //NEW_VERSION2
				"You {0} times win in PvP", // WIN_ACHIVE_COMPLETE_MSG1
				"Do you wearing this badge?", // WIN_ACHIVE_COMPLETE_MSG2
				"You can earn this badge when", // WIN_ACHIVE_MSG1
				"you win {0} times in PvP.", // WIN_ACHIVE_MSG2
				"Do you want to buy", // SELECT_CARD_BUY_MSG1
				"the selected card?", // SELECT_CARD_BUY_MSG2
				"Do you want to use", // SELECT_CARD_USE_MSG1
				"the selected card?", // SELECT_CARD_USE_MSG2
				"Do you want to buy the {0}", // SELECT_SPADE_BUY_MSG1
				"     Jewel with {0}?", // SELECT_SPADE_BUY_MSG2
				"The Jewel is not enough.", //CHIP_NOT_IN
				"Do you want to use\n  the default card?", // DEFAULT_CARD
				"\n\n        You earned a new badge!\nDo you want to go to wear the badge?", // LVICON_LEVELUP
				"The reception of the video ads option\nis blocked. Do you want to disable the\nblocking option, and view the ads now?", // AD_RELEASE_MSG
				"Are you sure you want to\nbuy the deletion of\nthe insertion ad?", // BUY_ADFREE
				"Do you want to buy the {0} Spade?", //BUY_SPADE_MSG
				"Do you want to buy the {0} Jewel?", //BUY_CHIP_MSG
				"You have to login as Google account."}; // YOU_ARE_GUEST

	/// <summary>
	/// Japanese kids table. The chip currency is named 宝石, and SELECT_SPADE_BUY_MSG1 again needs
	/// two format arguments.
	/// </summary>
	public static string[] txtRscJA_KID = {"ゲームを終了しますか？",	//QUIT
				"マナストーン",	//COIN
				"種",	//SEED
				"個",	//EA
				"ランキングデータローディング中",	//RECEIVE_RANK
				"順位無し",	//NORANK
				"様の勝利です。",	//WIN
				"様の敗北です。",	//LOSS
				"ID入力 ",	//ID_INPUT
				"ID英語と数字だけ可能（最大8字）",	//ID_CAN_INPUT
				"写真が登録できませんでした。 \n 写真を登録してください。",	//PICTURE_SELECT_ERROR
				"IDが入力できませんでした。 \n(日本語IDは使用できません。)\n IDを登録してください。",	//ID_NOT_INPUT_ERROR
				"選択したメニューを実行するための\n   スペードが足りません。\nスペードをチャージしますか？",	//SPADE_NOT_IN_SHOP
				"対戦相手を探しています。",	//DLG_MATCH
				"選択したメニューを実行するための\n   スペードが足りません。",	//SPADE_NOT_IN
				"様の応答を\n 待っています。",	//REMATCH_WAITING
				"様が再対決要請を\nしました。 受諾しますか？\n\n",	//REMATCH_RECEIVE
				"相手が部屋を出ました。",	//OTHER_DISCONNECT
				"相手の棄権敗になります。",	//OTHER_DISCONNECT_LOSE
				"ネットワークに繋がれません。",	//NETWORK_NOT_CONNECT
				" 相手の応答を待っています。",	//GAME_WATING
				"PvEステージ１を完了する前には\n  PvP対戦は利用できません。",	//NETWORK_GAME_LIMIT
				"5秒以内に応答がない場合 \n 自動で拒絶になります。)",	//REMATCH_RECEIVE_COUNT
				"ゲームをリセットすると保有して\n   いたアイテムと対戦記録など\nのすべての情報が初期化されます。\n      本当にリセットしますか？",	//DATA_INITIAL
				"スペードが足りないため\nゲームを始めません。\n商店でスペードを充電してください。",	//GAMEIN_SPADE_NOT
				"個を充電しますか？", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"スペード",	//INAPP_PURCHASE2
				"情報変更にはスペード\n10個が消耗されます。\n進行しますか？",	//ID_CHANGE_INFO
				string.Empty,	//INFO_AGREE
				string.Empty, //INFO_RANK_KOREA_TEXT
				"日後", //INFO_RANK_REMIND_DAY
				"時後", //INFO_RANK_REMIND_HOUR;
				"分後",	//INFO_RANK_REMIND_MINUTE,
				"\n毎週月曜日午前4時に宝石ﾞかﾞ\nリセットされます.ランキンクﾞ\nリセットの時、所持中の宝石ﾞは\n全て消去され、フﾟレイヤーのレヘﾞル\n×10の宝石ﾞかﾞ支給されます。",	//INFO_RANK_INFOMATION
				"スペードが ",	//INFO_TAP_COININFO1
				"個増えました",	//INFO_TAP_COININFO2
				"Facebook　ログイン中...",	//FB_LOGIN
				"Facebook　ログイン失敗",	//FB_LOGIN_FAILED
				"Facebookデータロード失敗",	//FB_NODATA
				string.Empty,	//FB_WITHOUT
				"報酬としてスペードが5個増えました",	//FB_MATCH_END
				"VS SPEED CARD",	//FB_REWARD
				"ソリティア・クイックハンドで",	//FB_APPNAME
				"ソリティア・クイックハンドで",	//FB_CAPTION_MSG1
				"ステージをクリアしました！",	//FB_CAPTION_MSG2
				"レベルになりました！",	//FB_DESCRIPTION
				"地味に考えだけをするカードゲームはやめて!!手が早くないと勝てないネットワークカードゲーム、ソリティア・クイックハンド!",	//INVITE_QUICKHAND_MSG
				"受け入れる",	//INVITE_QUICKHAND_MSG2
				"さんが招待を辞退しました。",	//INVITE_DENY
				"ゲームにあなたに挑戦されている!",	//INVITE_GAME
				"現在の部屋が存在しません。", //NO_ROOM
				"新しい動画広告を\nロードしているか、\nあるいはそれ以上視聴できる\n動画広告がありません。", //NO_AD
				"オプションで、動画広告の\n受信をブロックの\nチェックを外してください。", //NO_SHOW
				"コピーされました。", //CLIPBOARD
				"友達を招待ギフトとして100\n    宝石を受けました。", //INVITE_GIFT
				"友達を招待ギフトとして{0}\n    宝石を受けました。", //INVITE_GIFT2
				"   友達にゲームをお勧めします。\n 以下のアドレスを使用してゲームが\n インストールされるたびに一人当り\n 50宝石の補償を得、インストール\n した友人は100宝石を取得します。", //CLIPBOARD_MSG1
				"Should download new version.", //NEW_VERSION1
				"Updates", //NEW_VERSION2
				"PvPで{0}回勝利！", // WIN_ACHIVE_COMPLETE_MSG1
				"このバッジを装着しますか？", // WIN_ACHIVE_COMPLETE_MSG2
				"PvPで{0}回勝利", // WIN_ACHIVE_MSG1
				"すると獲得できます。", // WIN_ACHIVE_MSG2
				"選択したカードを", // SELECT_CARD_BUY_MSG1
				" 購入しますか？", // SELECT_CARD_BUY_MSG2
				"選択したカードを", // SELECT_CARD_USE_MSG1
				" 使用しますか？", // SELECT_CARD_USE_MSG2
				"¥{0}で {1}", // SELECT_SPADE_BUY_MSG1
				"宝石を購入しますか？", // SELECT_SPADE_BUY_MSG2
				"  選択したメニューを\n実行するための宝石が\n       不足します。", //CHIP_NOT_IN
				"基本的なカードを\n使用しますか？", // DEFAULT_CARD
				"\n\n\nバッジを獲得しました！\n今すぐ装着しに行くか？", // LVICON_LEVELUP
				"                 現在,\n動画広告の受信をブロックしています\n   ブロックオプションを無効にして,\n         すぐに広告を見ますか？", // AD_RELEASE_MSG
				"挿入広告の\n削除を購入しますか？", // BUY_ADFREE
				"{0}スペードを購入しますか？", //BUY_SPADE_MSG
				"{0}宝石を購入しますか？", //BUY_CHIP_MSG
				"Google +アカウントにログインする必要があります。"}; // YOU_ARE_GUEST

	/// <summary>
	/// Simplified Chinese kids table. The chip currency is named 宝石; placeholder use matches
	/// txtRscCN.
	/// </summary>
	public static string[] txtRscCN_KID = {"您要退出吗？",	//QUIT
				"ManaStone",	//COIN
				"种子",	//SEED
				"个",	//EA
				"正在接受排名数据...",	//RECEIVE_RANK
				"没有排名",	//NORANK
				"您的胜利次数为...",	//WIN
				"您的失败次数为...",	//LOSS
				"输入账号",	//ID_INPUT
				"账号只能为英文字母和数字最多8个字母。",	//ID_CAN_INPUT
				"您没有登入照片\n请登入照片",	//PICTURE_SELECT_ERROR
				"您没有输入账号\n（不能输入韩文账号）。",	//ID_NOT_INPUT_ERROR
				"为了运行您选择的功能您没\n有足够的黑桃是否购买黑桃？",	//SPADE_NOT_IN_SHOP
				"正在寻找对手…",	//DLG_MATCH
				"您没有足够黑桃运行选择的功能。",	//SPADE_NOT_IN
				"的应答正在等待。",	//REMATCH_WAITING
				"对手要求重赛。\n您会接受吗？\n\n",	//REMATCH_RECEIVE
				"对手退出房间。",	//OTHER_DISCONNECT
				"判定为对手的弃权败。",	//OTHER_DISCONNECT_LOSE
				"网络错误",	//NETWORK_NOT_CONNECT
				"正在等待对方应答...",	//GAME_WATING
				"在您进行PVP模式之前\n请先通关stage1。",	//NETWORK_GAME_LIMIT
				"秒内没有应答\n就会视为自动拒绝。)",	//REMATCH_RECEIVE_COUNT
				"您真的想初始化您的游戏吗？\n所有的数据将被删除包括道具和对战记录。",	//DATA_INITIAL
				"你有没有足够的黑桃。\n你可以在商店购买更多黑桃。",	//GAMEIN_SPADE_NOT
				"您要用现金充值吗？", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"黑桃",	//INAPP_PURCHASE2
				"如果要更改信息将会消耗\n10个黑桃您要修改吗？",	//ID_CHANGE_INFO
				"没有全部同意。",	//INFO_AGREE
				"剩余时间: ", //INFO_RANK_KOREA_TEXT
				"日", //INFO_RANK_REMIND_DAY
				"时间", //INFO_RANK_REMIND_HOUR;
				"分",	//INFO_RANK_REMIND_MINUTE,
				"\n每周一上午4点将重置宝石\n重置时持有的宝石将会消失\n将会给您玩家等级×10个的宝石。",	//INFO_RANK_INFOMATION
				"获得了",	//INFO_TAP_COININFO1
				"个黑桃。",	//INFO_TAP_COININFO2
				"连接到Facebook...",	//FB_LOGIN
				"Facebook登录失败。",	//FB_LOGIN_FAILED
				"Facebook数据加载失败。",	//FB_NODATA
				"在没有Facebook数据的情况下进行游戏",	//FB_WITHOUT
				"你得到了5个黑桃作为奖励。",	//FB_MATCH_END
				"VS SPEEDCARD",	//FB_REWARD
				"…在快速纸牌中",	//FB_APPNAME
				"…在快速纸牌中",	//FB_CAPTION_MSG1
				"通关了!",	//FB_CAPTION_MSG2
				"等级!",	//FB_DESCRIPTION
				"慢吞吞的纸牌游戏已经不复存在！！快速、刺激的多人纸牌游戏VS SPEEDCARD期待您的加入！",	//INVITE_QUICKHAND_MSG
				"接受",	//INVITE_QUICKHAND_MSG2
				"拒绝了邀请",	//INVITE_DENY
				"接受了您的挑战！",	//INVITE_GAME
				"现在没有可以加入的房间。", //NO_ROOM
				"加载新的视频广告\n或者没有更多的视频广告\n您可以观看。", //NO_AD
				"请在设定中\n解除禁止接受广告的选项。", //NO_SHOW
				"已复制。", //CLIPBOARD
				"作为邀请朋友的奖励\n您收到了100个宝石。", //INVITE_GIFT
				"作为邀请朋友的奖励\n您收到了50个宝石。", //INVITE_GIFT2
				"给您的朋友推荐VS SPEEDCARD吧。\n如果用以下地址安装游戏\n每安装一次就会赠送您50个宝石\n安装的朋友会获得100个宝石。", //CLIPBOARD_MSG1
				"必须安装新版本。", //NEW_VERSION1
				"更新", //NEW_VERSION2
				"在PVP模式中获得{0}次胜利！", // WIN_ACHIVE_COMPLETE_MSG1
				"要佩戴这个徽章吗?", // WIN_ACHIVE_COMPLETE_MSG2
				"在PVP模式中获得{0}次胜利时，", // WIN_ACHIVE_MSG1
				"你可以获取。", // WIN_ACHIVE_MSG2
				"  你想购买", // SELECT_CARD_BUY_MSG1
				"选定的卡牌吗？", // SELECT_CARD_BUY_MSG2
				"  您确定要使用", // SELECT_CARD_USE_MSG1
				"选定的卡牌吗？", // SELECT_CARD_USE_MSG2
				"购买{1}", // SELECT_SPADE_BUY_MSG1
				"个宝石吗？", // SELECT_SPADE_BUY_MSG2
				"没有足够的宝石\n运行选择项目。", //CHIP_NOT_IN
				"要使用基本卡牌吗?", // DEFAULT_CARD
				"\n\n          您赢得了一个新的徽章！\n您想要现在去佩戴徽章吗？", // LVICON_LEVELUP
				"现在处于禁止接受广告状态。\n              您要解除禁止\n        马上观看广告吗？", // AD_RELEASE_MSG
				"您想要购买删除广告功能吗?", // BUY_ADFREE
				"购买{0}个黑桃吗？", //BUY_SPADE_MSG
				"购买{0}个宝石吗？", //BUY_CHIP_MSG
				"你需要用谷歌登录。"}; // YOU_ARE_GUEST

	/// <summary>
	/// Traditional Chinese kids table. The chip currency is named 寶石; placeholder use matches
	/// txtRscTW.
	/// </summary>
	public static string[] txtRscTW_KID = {"您要退出嗎？",	//QUIT
				"ManaStone",	//COIN
				"種子",	//SEED
				"個",	//EA
				"正在接受排名數據...",	//RECEIVE_RANK
				"沒有排名",	//NORANK
				"您的勝利次數爲...",	//WIN
				"您的失敗次數爲...",	//LOSS
				"輸入賬號",	//ID_INPUT
				"賬號只能爲英文字母和數字最多8個字母。",	//ID_CAN_INPUT
				"您沒有登入照片\n請登入照片",	//PICTURE_SELECT_ERROR
				"您沒有輸入賬號\n（不能輸入韓文賬號）。",	//ID_NOT_INPUT_ERROR
				"爲了運行您選擇的功能您沒\n有足夠的黑桃是否購買黑桃？",	//SPADE_NOT_IN_SHOP
				"正在尋找對手…",	//DLG_MATCH
				"您沒有足夠黑桃運行選擇的功能。",	//SPADE_NOT_IN
				"的應答正在等待。",	//REMATCH_WAITING
				"對手要求重賽。\n您會接受嗎？\n\n",	//REMATCH_RECEIVE
				"對手退出房間。",	//OTHER_DISCONNECT
				"判定爲對手的棄權敗。",	//OTHER_DISCONNECT_LOSE
				"網絡錯誤",	//NETWORK_NOT_CONNECT
				"正在等待對方應答...",	//GAME_WATING
				"在您進行PVP模式之前\n請先通關stage1。",	//NETWORK_GAME_LIMIT
				"秒內沒有應答\n就會視爲自動拒絕。)",	//REMATCH_RECEIVE_COUNT
				"您真的想初始化您的遊戲嗎？\n所有的數據將被刪除包括道具和對戰記錄。",	//DATA_INITIAL
				"你有沒有足夠的黑桃。\n你可以在商店購買更多黑桃。",	//GAMEIN_SPADE_NOT
				"您要用現金充值嗎？", //INAPP_PURCHASE
				string.Empty, //INAPP_PURCHASE1
				"黑桃",	//INAPP_PURCHASE2
				"如果要更改信息將會消耗\n10個黑桃您要修改嗎？",	//ID_CHANGE_INFO
				"沒有全部同意。",	//INFO_AGREE
				"剩余時間: ", //INFO_RANK_KOREA_TEXT
				"日", //INFO_RANK_REMIND_DAY
				"時間", //INFO_RANK_REMIND_HOUR;
				"分",	//INFO_RANK_REMIND_MINUTE,
				"\n每周一上午4點將重置寶石\n重置時持有的寶石將會消失\n將會給您玩家等級×10個的寶石。",	//INFO_RANK_INFOMATION
				"獲得了",	//INFO_TAP_COININFO1
				"個黑桃。",	//INFO_TAP_COININFO2
				"連接到Facebook...",	//FB_LOGIN
				"Facebook登錄失敗。",	//FB_LOGIN_FAILED
				"Facebook數據加載失敗。",	//FB_NODATA
				"在沒有Facebook數據的情況下進行遊戲",	//FB_WITHOUT
				"你得到了5個黑桃作爲獎勵。",	//FB_MATCH_END
				"VS SPEEDCARD",	//FB_REWARD
				"…在快速紙牌中",	//FB_APPNAME
				"…在快速紙牌中",	//FB_CAPTION_MSG1
				"通關了!",	//FB_CAPTION_MSG2
				"等級!",	//FB_DESCRIPTION
				"慢吞吞的紙牌遊戲已經不複存在！！快速、刺激的多人紙牌遊戲VS SPEEDCARD期待您的加入！",	//INVITE_QUICKHAND_MSG
				"接受",	//INVITE_QUICKHAND_MSG2
				"拒絕了邀請",	//INVITE_DENY
				"接受了您的挑戰！",	//INVITE_GAME
				"現在沒有可以加入的房間。", //NO_ROOM
				"加載新的視頻廣告\n或者沒有更多的視頻廣告\n您可以觀看。", //NO_AD
				"請在設定中\n解除禁止接受廣告的選項。", //NO_SHOW
				"已複制。", //CLIPBOARD
				"作爲邀請朋友的獎勵\n您收到了100個寶石。", //INVITE_GIFT
				"作爲邀請朋友的獎勵\n您收到了50個寶石。", //INVITE_GIFT2
				"給您的朋友推薦VS SPEEDCARD吧。\n如果用以下地址安裝遊戲\n每安裝一次就會贈送您50個寶石\n安裝的朋友會獲得100個寶石。", //CLIPBOARD_MSG1
				"必須安裝新版本。", //NEW_VERSION1
				"更新", //NEW_VERSION2
				"在PVP模式中獲得{0}次勝利！", // WIN_ACHIVE_COMPLETE_MSG1
				"要佩戴這個徽章嗎?", // WIN_ACHIVE_COMPLETE_MSG2
				"在PVP模式中獲得{0}次勝利時，", // WIN_ACHIVE_MSG1
				"你可以獲取。", // WIN_ACHIVE_MSG2
				"  你想購買", // SELECT_CARD_BUY_MSG1
				"選定的卡牌嗎？", // SELECT_CARD_BUY_MSG2
				"  您確定要使用", // SELECT_CARD_USE_MSG1
				"選定的卡牌嗎？", // SELECT_CARD_USE_MSG2
				"購買{1}", // SELECT_SPADE_BUY_MSG1
				"個寶石嗎？", // SELECT_SPADE_BUY_MSG2
				"沒有足夠的寶石\n運行選擇項目。", //CHIP_NOT_IN
				"要使用基本卡牌嗎?", // DEFAULT_CARD
				"\n\n          您贏得了一個新的徽章！\n您想要現在去佩戴徽章嗎？", // LVICON_LEVELUP
				"現在處于禁止接受廣告狀態。\n              您要解除禁止\n        馬上觀看廣告嗎？", // AD_RELEASE_MSG
				"您想要購買刪除廣告功能嗎?", // BUY_ADFREE
				"購買{0}個黑桃嗎？", //BUY_SPADE_MSG
				"購買{0}個寶石嗎？", //BUY_CHIP_MSG
				"你需要用谷歌登錄。"}; // YOU_ARE_GUEST

	/// <summary>
	/// Each member's integer value is the index into every table. Only position links a member to
	/// its string, and the trailing labels in the tables are never checked. Adding, removing or
	/// reordering a member means editing all ten tables at the same position.
	/// </summary>
	public enum Type {
		/// <summary>
		/// -1, so that QUIT lands on 0. def.getString returns string.Empty for it, while any other
		/// negative value would throw.
		/// </summary>
		NONE = -1,

		QUIT,
		COIN,
		SEED,
		EA,
		RECEIVE_RANK,
		NORANK,
		/// <summary>
		/// In KO, JA and EN the text continues a player name, e.g. name + "'s victory.", so it
		/// reads correctly only after one.
		/// </summary>
		WIN,
		LOSS,
		ID_INPUT,
		ID_CAN_INPUT,
		PICTURE_SELECT_ERROR,
		ID_NOT_INPUT_ERROR,
		SPADE_NOT_IN_SHOP,
		DLG_MATCH,
		SPADE_NOT_IN,
		REMATCH_WAITING,
		/// <summary>
		/// Ends with two line breaks in the tables, leaving blank lines under the question.
		/// </summary>
		REMATCH_RECEIVE,
		OTHER_DISCONNECT,
		OTHER_DISCONNECT_LOSE,
		NETWORK_NOT_CONNECT,
		GAME_WATING,
		NETWORK_GAME_LIMIT,
		/// <summary>
		/// KO, CN and TW start where a number of seconds would precede them, while EN and JA
		/// already spell out 5 seconds. All end with a closing parenthesis.
		/// </summary>
		REMATCH_RECEIVE_COUNT,
		DATA_INITIAL,
		GAMEIN_SPADE_NOT,
		/// <summary>
		/// KO and JA begin with a counter word, so they read after a quantity. EN, CN and TW are
		/// complete questions.
		/// </summary>
		INAPP_PURCHASE,
		/// <summary>
		/// Empty in all ten tables; it only holds position 26.
		/// </summary>
		INAPP_PURCHASE1,
		/// <summary>
		/// A single space in the English tables and a currency word in the others.
		/// </summary>
		INAPP_PURCHASE2,
		ID_CHANGE_INFO,
		/// <summary>
		/// Empty in EN and JA, so anything shown from it is blank there.
		/// </summary>
		INFO_AGREE,
		/// <summary>
		/// Empty in EN and JA as well.
		/// </summary>
		INFO_RANK_KOREA_TEXT,
		/// <summary>
		/// KO, CN and TW give bare unit words for the remaining-time display, while EN and JA
		/// already include the "left" sense.
		/// </summary>
		INFO_RANK_REMIND_DAY,
		INFO_RANK_REMIND_HOUR,
		INFO_RANK_REMIND_MINUTE,
		INFO_RANK_INFOMATION,
		/// <summary>
		/// Read together with INFO_TAP_COININFO2 as one sentence with a number between them. The KO
		/// and JA halves keep a trailing space before that number; the EN half does not.
		/// </summary>
		INFO_TAP_COININFO1,
		INFO_TAP_COININFO2,
		FB_LOGIN,
		FB_LOGIN_FAILED,
		FB_NODATA,
		/// <summary>
		/// Empty in EN and JA.
		/// </summary>
		FB_WITHOUT,
		FB_REWARD,
		FB_APPNAME,
		FB_CAPTION_FIRST_STAGE,
		FB_CAPTION_FIRST_LEVEL,
		FB_CAPTION_LAST_STAGE,
		FB_CAPTION_LAST_LEVEL,
		FB_DESCRIPTION,
		GOOGLE_PLUS_INVITED,
		GOOGLE_PLUS_INVITATION_DECLINED,
		GOOGLE_PLUS_INVITING,
		GOOGLE_PLUS_INVITED_NO_ROOM,    
		VIDEO_NOT_AD,
		SHOW_VIDEO_NO_CHECK,
		COPY_APPSTORE_RINK,
		MY_INSTALL_TEXT,
		FRIEND_INSTALL_TEXT,
		GAME_URL_COPY_TEXT,
		NEW_VERSION_DOWN,
		NEW_VERSION_DOWN_SUBJECT,
		/// <summary>
		/// {0} is a win count. EN puts it in WIN_ACHIVE_MSG2, the other locales in WIN_ACHIVE_MSG1,
		/// so format both halves with the same argument.
		/// </summary>
		WIN_ACHIVE_COMPLETE_MSG1,
		WIN_ACHIVE_COMPLETE_MSG2,
		WIN_ACHIVE_MSG1,
		WIN_ACHIVE_MSG2,
		/// <summary>
		/// In KO and JA the BUY and USE pairs share the same first line, so only the second line
		/// tells them apart.
		/// </summary>
		SELECT_CARD_BUY_MSG1,
		SELECT_CARD_BUY_MSG2,
		SELECT_CARD_USE_MSG1,
		SELECT_CARD_USE_MSG2,
		/// <summary>
		/// KO shows {0} alone, EN embeds {0}, JA uses {0} and {1}, and CN and TW use only {1}.
		/// Formatting with two arguments therefore works for every table, and one argument does
		/// not.
		/// </summary>
		SELECT_SPADE_BUY_MSG1,
		/// <summary>
		/// Only the English tables put a {0} in this second line.
		/// </summary>
		SELECT_SPADE_BUY_MSG2,
		CHIP_NOT_IN,
		DEFAULT_CARD,
		LVICON_LEVELUP,
		AD_RELEASE_MSG,
		BUY_ADFREE,
		/// <summary>
		/// {0} is the amount in every table.
		/// </summary>
		BUY_SPADE_MSG,
		/// <summary>
		/// {0} is the amount in every table.
		/// </summary>
		BUY_CHIP_MSG,
		/// <summary>
		/// Last member, value 77; each table's final string sits at this position.
		/// </summary>
		YOU_ARE_GUEST
	}
}
