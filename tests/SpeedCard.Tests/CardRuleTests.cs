using Xunit;

// The speed-card rules, through the single game as the program runs it: the hands and piles are set, then the
// player taps a card on the screen. Cards 1..52, rank (n-1)%13+1; bottom hand slots at x 308/418/528/638, y 450.
public class CardRuleTests
{
	static readonly int[] slotX = { 308, 418, 528, 638 };

	static dynamic Hand(Game g, int player, params int[] cards)
	{
		dynamic p = g.App.ctrlSingleGame.m_pPlayer[player];
		for(int i = 0; i < 4; i++) {
			if(p.m_pOpenCard[i] != null) p.InitPutFloorHand(i);
			// A bottom card is drawn at y 450 and a top one at y 20. A slot past the cards given
			// is not filled again.
			if(i < cards.Length) p.m_pOpenCard[i] = g.New("Card", cards[i], slotX[i], player == 0 ? 450 : 20, false, player, 0, 0, 0);
		}
		g.Step();		// shown from the next frame on
		return p;
	}

	/// <summary>
	/// Pile 0 is the player's own, at x 368, and pile 1 is the computer's, at x 588. A number of 0
	/// leaves that pile empty.
	/// </summary>
	static dynamic Piles(Game g, int pile0, int pile1)
	{
		dynamic f = g.App.ctrlSingleGame.m_pFloor;
		g.Stage.InitNowTime();		// the computer's next move is seconds away
		f.DeleteCard();
		if(pile0 > 0) f.AddCard(0, g.New("Card", pile0, 368, 240, false, 0, 0, 0, 0));
		if(pile1 > 0) f.AddCard(1, g.New("Card", pile1, 588, 240, false, 1, 0, 0, 0));
		return f;
	}

	/// <summary>
	/// The tap lands 30 px right of the slot's x at y 480, inside the card drawn at y 450. Every
	/// touch is followed by half a second of frames.
	/// </summary>
	static void Touch(Game g, int slot) { g.Tap(slotX[slot] + 30, 480); g.Wait(0.5f); }
	static bool Miss(Game g) => (bool)g.Get("PacketSyncInfo", "getInstance").IsCardMiss();

	[Fact]
	public void ACardOneRankFromAPileLandsOnItAndAnyOtherIsAMiss()
	{
		Game g = new Game().StageOne();
		dynamic f = Piles(g, 5, 35);		// 5 and 9
		dynamic me = Hand(g, 0, 6, 12, 1, 2);
		Touch(g, 0);
		// 6 is one rank above 5, so it goes on the own pile and its slot empties.
		Assert.Equal(6, (int)f.GetCardNumber(0));
		Assert.Null(me.m_pOpenCard[0]);
		Assert.False(Miss(g));

		Touch(g, 1);		// a Q on 6 or 9
		Assert.True(Miss(g));
		Assert.NotNull(me.m_pOpenCard[1]);
		// After a miss, the next slot's card shows its back.
		Assert.True((bool)me.m_pOpenCard[2].bBack);		// the hand is turned down for a moment
		// With the half second in Touch, the penalty is over by 1.7 s after the tap.
		g.Wait(1.2f);
		Assert.False(Miss(g));
		Assert.False((bool)me.m_pOpenCard[2].bBack);
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void KingAndAceAreNeighbours()
	{
		Game g = new Game().StageOne();
		dynamic f = Piles(g, 13, 35);		// K and 9
		Hand(g, 0, 14, 26, 3, 4);		// A and K
		// 14 is rank 1 (A) and 26 is rank 13 (K). The A goes on the K, then the K goes on that A:
		// the ranks wrap round.
		Touch(g, 0);
		Assert.Equal(1, (int)f.GetCardNumber(0));
		Touch(g, 1);
		Assert.Equal(13, (int)f.GetCardNumber(0));
		Assert.False(Miss(g));
	}

	[Fact]
	public void WhileAPileIsEmptyACardGoesOnlyOnTheOwnPile()
	{
		Game g = new Game().StageOne();
		dynamic f = Piles(g, 5, 0);
		Hand(g, 0, 9, 4, 3, 2);
		Touch(g, 0);		// a 9 is not taken by the computer's empty pile
		Assert.True(Miss(g));
		// 0 from GetCardNumber means the pile is still empty.
		Assert.Equal(0, (int)f.GetCardNumber(1));

		g = new Game().StageOne();
		f = Piles(g, 0, 35);
		Hand(g, 0, 9, 4, 3, 2);
		Touch(g, 0);		// the own empty pile takes any card
		Assert.Equal(9, (int)f.GetCardNumber(0));
	}

	[Fact]
	public void TheDeckFillsTheFirstEmptySlotCardByCard()
	{
		Game g = new Game().StageOne();
		dynamic f = Piles(g, 5, 35);
		dynamic me = Hand(g, 0, 3, 6, 7, 1);
		// 6 goes on 5, then 7 goes on 6, which empties slots 1 and 2. The deck must fill slot 1
		// before slot 2.
		Touch(g, 1);
		Touch(g, 2);
		int before = me.m_pCloseCard.Count;
		dynamic next = me.m_pCloseCard.Peek();
		g.Tap("sprite card_deck", 0.5f);
		Assert.Same(next, me.m_pOpenCard[1]);
		Assert.Equal(before - 1, (int)me.m_pCloseCard.Count);
		// A drawn card is shown face up, as card_<number>.
		Assert.True(g.Shows("sprite card_" + (int)next.nCardNum));
		g.Tap("sprite card_deck", 0.5f);
		Assert.NotNull(me.m_pOpenCard[2]);
		Assert.Equal(before - 2, (int)me.m_pCloseCard.Count);
	}

	[Fact]
	public void APlayerWithNoCardsLeftIsGameOverAndWinsWithTheBell()
	{
		Game g = new Game().StageOne();
		Piles(g, 5, 35);
		dynamic me = Hand(g, 0, 6);
		me.m_pCloseCard.Clear();
		Hand(g, 1, 36, 37, 38, 39);		// the computer can still move: no new round
		Assert.False((bool)me.IsGameOver());
		// The 6 on the 5 is the last card of a hand whose deck was emptied.
		Touch(g, 0);
		Assert.True((bool)me.IsGameOver());
		Assert.True(g.Shows("sprite push"));
		g.Tap("sprite bell_normal", 1);
		Assert.Equal(g.Const("GAMESTATE_INGAME_RESULT"), g.State);
		Assert.True(g.Shows("sprite win"));
	}

	[Fact]
	public void WhenNobodyCanMoveTheCentreIsClearedAndPlayStartsAgain()
	{
		Game g = new Game().StageOne();
		dynamic f = Piles(g, 5, 35);		// 5 and 9
		dynamic me = Hand(g, 0, 4, 1, 7, 12);
		me.m_pCloseCard.Clear();
		Hand(g, 1, 27, 33, 38, 39);		// A 7 Q K
		Touch(g, 0);		// 4 on 5: now nothing fits 4 or 9 and nobody can draw
		g.Wait(2);
		// Two seconds after nobody can move, both centre piles are empty.
		Assert.Equal(0, (int)f.getCount());
		g.Wait(2);
		Touch(g, 1);		// any card starts the own pile again
		// Card 1 (A) now lies alone on the own pile.
		Assert.Equal(1, (int)f.GetCardNumber(0));
		Assert.Empty(g.Errors);
	}
}
