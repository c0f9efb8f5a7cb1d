/*
 * Draws an 8x8 board with its counters and turns mouse clicks into moves for a game core that is
 * chosen by GameMode, in either player-versus-player or player-versus-computer play. When no hop
 * is running, Update reads the mouse: a first click picks a counter, and a later click on a legal
 * square asks the core to move it, finds a PathFinder route, rebuilds the drawable list and starts
 * an animation. While IsAnimating is set, Update slides one sprite from waypoint to waypoint along
 * that route, and Draw hides the moved counter at its target and draws the sprite instead. Counter
 * positions are 1-based while squares use a 0-based column and row, so comparisons add or subtract
 * (1,1). OnPreMove, OnMove, OnEndAnimating and OnWin let the owning screen react to these stages.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using CLF_win_4test.GameLogic;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using CLF_win_4test.UIControls;
using PhantomEngine2D.InputManagers;
using CLF_win_4test;
using System.IO;
using halmavs2015.screens.MainScreen;
using PhantomEngine2D.ScreenManager;

namespace halmavs2015.UIControls
{
	public class Board
	{
		/// <summary>
		/// Game core that holds counter positions, the legal targets in possibleCourses and the win
		/// state, and that makes the computer's replies in PvsAI play.
		/// </summary>
		GameLogicCore ai;
		/// <summary>
		/// Picks which input path Update takes; the constructor sets it from the GameMode.
		/// </summary>
		CurGameMode gamemode = CurGameMode.PvsAI;
		Rectangle r;
		/// <summary>
		/// Pixel size of one cell; used to turn board positions into pixel positions during a hop
		/// and to scale the hopping sprite.
		/// </summary>
		Vector2 CounterSize;
		Rectangle cellrect;
		/// <summary>
		/// Drawable counters that generate_dcl rebuilds from the core after each move or load;
		/// clicks are hit-tested against their rectangles.
		/// </summary>
		List<DrawableCounter> dcl;
		/// <summary>
		/// The 64 squares that genfield builds, each with a 0-based PosOnBoard.
		/// </summary>
		List<Square> squares;
		public bool HighLightPossibleMoves{ get; set;}
		/// <summary>
		/// Set by the first click on one of the mover's own counters; while it is set, the next
		/// click either reselects or tries a move.
		/// </summary>
		bool IsCounterSelected;
		bool IsAnimating = false;
		/// <summary>
		/// 1-based board position of the chosen counter, also used as the move's start for the core
		/// and for PathFinder.
		/// </summary>
		Vector2 SelectedCounter;
		public WhoWin whowin = WhoWin.none;
		/// <summary>
		/// Side to move; it flips as soon as a move is accepted, before the hop is animated, so
		/// during a hop it names the side that did not move.
		/// </summary>
		WhoMove whomove;
		/// <summary>
		/// Route of the current hop; Update walks its poslist from index 1, because index 0 is the
		/// start square.
		/// </summary>
		PathFinder pathforanimate;
		int PosInPathForAnimate;
		/// <summary>
		/// Start and target of the last move, 1-based; Draw highlights tocounter and hides the
		/// counter standing on it during a hop.
		/// </summary>
		Vector2 fromcounter;
		Vector2 tocounter;
		/// <summary>
		/// When set, Draw marks the target of the last move; picking a new counter clears it.
		/// </summary>
		bool HighlightNext;
		AnimatedSprite GreenHighlightAnimation;
		public bool IsActive{ set;get;}
		public delegate void SampleEventHandler ();
		public event SampleEventHandler OnMove;
		public event SampleEventHandler OnPreMove;
		public event SampleEventHandler OnEndAnimating;
		public event SampleEventHandler OnWin;

		/// <summary>
		/// The constructor's GameMode, written into saves.
		/// </summary>
		GameMode gamemode4save;

		public GameMode CurrentGameMode;

		/// <summary>
		/// Does nothing until the constructor has created the core. Clears the pending highlights,
		/// the selection, a running hop and the win state, so that no state from the previous
		/// position carries over into the loaded one.
		/// </summary>
		public void load(List<Counter> lightcounters, List<Counter> darkcounters, WhoMove wm)
		{
			if (ai!=null) {
				ai.load (lightcounters,darkcounters);
				// Draw highlights whatever possibleCourses holds, so old targets would otherwise
				// stay green.
				ai.possibleCourses.Clear ();
				whomove = wm;
				whowin = ai.whowin;
				IsAnimating = false;
				IsCounterSelected = false;
				HighlightNext = false;
				SelectedCounter = Vector2.Zero;
				generate_dcl ();
			}
		}

		/// <summary>
		/// Serialises the core's current counters together with the constructor's GameMode and the
		/// side to move.
		/// </summary>
		public MemoryStream Save()
		{
			SaverLoader sl = new SaverLoader ();
			return sl._save (ai.LightCounters, ai.DarkCounters, gamemode4save, whomove);
		}

		/// <summary>
		/// Each of the five GameMode values picks a core, and the two PvP modes switch input to the
		/// per-side PvP handlers. reset runs before generate_dcl, which reads the core's counter
		/// lists.
		/// </summary>
		public Board(Rectangle rect, GameMode mode){

			HighLightPossibleMoves = true;

			IsActive = true;
			dcl = new List<DrawableCounter> ();
			r = rect;
			// Integer division: a board 500 pixels wide gives 62-pixel cells and leaves 4 pixels
			// unused on the right.
			CounterSize.X = r.Width / 8;
			CounterSize.Y = r.Height /8;
			cellrect = new Rectangle (0,0,r.Width/8, r.Height/8);
			if(mode == GameMode.Easy) {ai = new PlayVSai();gamemode = CurGameMode.PvsAI;}
			if(mode == GameMode.Normal) {ai = new PlayVSaiNormal();gamemode = CurGameMode.PvsAI;}
			if(mode == GameMode.Hard) {ai = new PlayVSaiHard();gamemode = CurGameMode.PvsAI;}
			if(mode == GameMode.PvP9) {ai = new PlayPvP9();gamemode = CurGameMode.pvp;}
			if(mode == GameMode.PvP16) {ai = new PlayPvP16();gamemode = CurGameMode.pvp;}

			ai.reset ();
			genfield ();
			generate_dcl ();

			gamemode4save = mode;
			CurrentGameMode = mode;


			GreenHighlightAnimation = new AnimatedSprite(ContentData.greenanimation,100);
		}
		/// <summary>
		/// Maps each 1-based PositionOnBoard to a pixel cell. With 62-pixel cells and the board at
		/// (10,10), a counter at (3,2) gets its rectangle at (134,72). Light counters are added
		/// before dark ones.
		/// </summary>
		void generate_dcl(){
			dcl.Clear ();
			foreach (Counter c in ai.LightCounters) {
				Rectangle lightrect = new Rectangle((int)((c.PositionOnBoard.X - 1) * cellrect.Width + r.X),(int)(c.PositionOnBoard.Y - 1) * cellrect.Height + r.Y,cellrect.Width,cellrect.Height);
				DrawableCounter lightcounter = new DrawableCounter(lightrect,ContentData.whitecounter,c.PositionOnBoard,true);
				if(dcl != null)
				dcl.Add(lightcounter);
			}
			foreach (Counter c in ai.DarkCounters) {
				Rectangle darkrect = new Rectangle((int)((c.PositionOnBoard.X - 1) * cellrect.Width) + r.X,(int)(c.PositionOnBoard.Y - 1) * cellrect.Height + r.Y,cellrect.Width,cellrect.Height);
				DrawableCounter darkcounter = new DrawableCounter(darkrect,ContentData.blackcounter,c.PositionOnBoard,false);
				if(dcl != null)
				dcl.Add(darkcounter);
			}
		}
		/// <summary>
		/// Builds the squares column by column, each with a 0-based (column,row) PosOnBoard, so
		/// square (2,1) lies under the counter at board position (3,2).
		/// </summary>
		void genfield(){
			squares = new List<Square> ();
			cellrect = new Rectangle (0,0,r.Width/8, r.Height/8);
			for (int i = 0; i < 8; i++) {
				for (int k = 0; k < 8; k++) {
					Rectangle pos = new Rectangle (i * cellrect.Width + r.X,k * cellrect.Height + r.Y,cellrect.Width,cellrect.Height);
					Square s = new Square (pos,ContentData.boardframe, new Vector2(i, k));
					squares.Add (s);
				}
			}
		}
		/// <summary>
		/// Does nothing while IsActive is false, and that includes the highlight animation. When no
		/// hop is running, PvsAI play runs every frame so that the computer can reply without a
		/// click, while PvP input is read only when the mouse is down.
		/// </summary>
		public void Update(GameTime gameTime){
			if(IsActive){
			if (!IsAnimating) {
        		bool mouse = false;
        		if(InputManager.IsMouseDown){
					mouse = true;
				}
				
        		if (gamemode == CurGameMode.PvsAI ) {
        			  UpdateAIGamePlay(mouse);
				}
        		
        		if(mouse==true && gamemode == CurGameMode.pvp)
				{
					if(whomove == WhoMove.White)
					{
						UpdatePvPwhiteInput();
					}
					if(whomove == WhoMove.Black)
					{
						UpdatePvPblackInput();
					}
				}
			}
				else
				{
					if(pathforanimate.counterpath.poslist.Count > 1)
					{
					// On reaching a waypoint, that waypoint becomes the new start for the size
					// curve and the index moves on; the tick sound plays only if another waypoint
					// remains.
					if (AtDestination)
					{
            			startposition = new Vector2((pathforanimate.counterpath.poslist[PosInPathForAnimate].X - 1) * CounterSize.X + r.X, (pathforanimate.counterpath.poslist[PosInPathForAnimate].Y - 1) * CounterSize.Y + r.Y);
						PosInPathForAnimate++;
						if(PosInPathForAnimate <= pathforanimate.counterpath.poslist.Count - 1){

						var instance = ContentData.tick.CreateInstance();
						instance.IsLooped = false;
						instance.Volume = 1.0f;
						instance.Play();
						}
					}
					if(PosInPathForAnimate <= pathforanimate.counterpath.poslist.Count - 1){
					float elapsed=(float) gameTime.ElapsedGameTime.TotalSeconds;
					destination = new Vector2((pathforanimate.counterpath.poslist[PosInPathForAnimate].X - 1) * CounterSize.X + r.X, (pathforanimate.counterpath.poslist[PosInPathForAnimate].Y - 1)* CounterSize.Y + r.Y);
						if (!AtDestination)
						{
							// Moves MoveSpeed, which is 150, pixels per second along the unit
							// direction; any distance under 5 pixels counts as arrival.
							Direction = -(location - destination);
							direction.Normalize();
							location += Direction * MoveSpeed * elapsed;
							
							
							float dist1 = 0;
							Vector2.Distance (ref startposition, ref destination, out dist1);
							float dist2 = 0;
							Vector2.Distance (ref location, ref destination, out dist2);
							
							// rel falls from 1 at the start of a step to 0 at its waypoint, so
							// cos(3.2*rel - 1.6) goes from about -0.03 up to 1 at the midpoint and
							// back to about -0.03. The sprite therefore grows to roughly twice its
							// size mid-step and lands at normal size.
							float rel = dist2/dist1;
							
							_sizefactor = Math.Cos(3.2f * rel - 1.6f);
						}
					}
					else
					{
						// Past the last waypoint the hop ends: OnEndAnimating fires, then OnWin if
						// the core reports a winner, and clearing IsAnimating lets input run again
						// on the next frame.
						if(OnEndAnimating != null){
							OnEndAnimating.Invoke();
						}
						if(ai.whowin != WhoWin.none){
							if(OnWin != null)
							{
								OnWin.Invoke();
							}
						}
						var instance = ContentData.tack.CreateInstance();
						instance.IsLooped = false;
						instance.Volume = 1.0f;
						instance.Play();
						IsAnimating = false;
					}

					}
			
			}
			GreenHighlightAnimation.Update(gameTime);
		}
		}
		/// <summary>
		/// Handles a click on White's turn in three cases. With nothing selected, a click on a
		/// white counter selects it and asks the core for its targets. With a selection made, a
		/// click on any counter reselects only if that counter is white, and a click elsewhere
		/// moves only if the square, shifted to 1-based, is in possibleCourses.
		/// </summary>
		private void UpdatePvPwhiteInput()
		{
			if (IsCounterSelected == false) {
				for (int i = 0; i < dcl.Count; i++) {
					if (dcl [i].IsWhite) {
						Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
						if (dcl [i].pos.Intersects (mouserect)) {	
							SelectedCounter = dcl [i].PosOnBoard;
							ai.clickedCounter = new CLF_win_4test.GameLogic.Counter (dcl [i].PosOnBoard + new Vector2 (1, 1));
							ai.GetPossibleMoveList (SelectedCounter);
							IsCounterSelected = true;
							HighlightNext = false;
							break;
						}
					}
				}
			}
			else {
				// IsCounterClicked hits counters of both colours, so a click on a black counter
				// ends here and never reaches the square test.
				if(IsCounterClicked(InputManager.MousePosition))
				{
					Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
					for (int i = 0; i < dcl.Count; i++) {
					if (dcl [i].IsWhite) {
						if (dcl [i].pos.Intersects (mouserect)) {	
							SelectedCounter = dcl [i].PosOnBoard;
							ai.clickedCounter = new CLF_win_4test.GameLogic.Counter (dcl [i].PosOnBoard + new Vector2 (1, 1));
							ai.GetPossibleMoveList (SelectedCounter);
							IsCounterSelected = true;
							break;
						}
					}
				}
				}
				else{
				Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
				for (int i = 0; i < squares.Count; i ++) {
					if (squares [i].pos.Intersects (mouserect)) {
						if (ai.possibleCourses.Contains (squares [i].PosOnBoard + new Vector2 (1, 1))) {
							if(OnPreMove != null)
							{
								OnPreMove.Invoke();
							}
							// The route is searched while the counters still stand where they
							// were. After GoWhite the drawable list is rebuilt with the moved
							// counter already on its target, and Draw hides that counter until the
							// hop ends.
							pathforanimate = new PathFinder ();
							pathforanimate.find(ai.possibleCourses,ai.Getallcounters(),SelectedCounter,new Vector2(squares[i].PosOnBoard.X + 1,squares[i].PosOnBoard.Y + 1));
							fromcounter = SelectedCounter;
							tocounter = new Vector2(squares[i].PosOnBoard.X +1,squares[i].PosOnBoard.Y +1);
							whomove = WhoMove.Black;
							ai.GoWhite(fromcounter,tocounter);
							generate_dcl ();
							PosInPathForAnimate = 1;
							PrepareToMove ();
							IsCounterSelected = false;
							HighlightNext = true;
							IsAnimating = true;
							whowin = ai.whowin;
							if(OnMove != null)
							{
								OnMove.Invoke();
							}
							break;
						}
					}
				}
				}
			}

		}
		/// <summary>
		/// Mirror of UpdatePvPwhiteInput for black counters; an accepted move calls GoBlack and
		/// hands the turn to White.
		/// </summary>
		private void UpdatePvPblackInput()
		{
			if (IsCounterSelected == false) {
				for (int i = 0; i < dcl.Count; i++) {
					if (!dcl [i].IsWhite) {
						Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
						if (dcl [i].pos.Intersects (mouserect)) {	
							SelectedCounter = dcl [i].PosOnBoard;
							ai.clickedCounter = new CLF_win_4test.GameLogic.Counter (dcl [i].PosOnBoard + new Vector2 (1, 1));
							ai.GetPossibleMoveList (SelectedCounter);
							IsCounterSelected = true;
							HighlightNext = false;
							break;
						}
					}
				}
			}
			else {
				if(IsCounterClicked(InputManager.MousePosition))
				{
					Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
					for (int i = 0; i < dcl.Count; i++) {
					if (!dcl [i].IsWhite) {
						if (dcl [i].pos.Intersects (mouserect)) {	
							SelectedCounter = dcl [i].PosOnBoard;
							ai.clickedCounter = new CLF_win_4test.GameLogic.Counter (dcl [i].PosOnBoard + new Vector2 (1, 1));
							ai.GetPossibleMoveList (SelectedCounter);
							IsCounterSelected = true;
							break;
						}
					}
				}
				}
				else{
				Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
				for (int i = 0; i < squares.Count; i ++) {
					if (squares [i].pos.Intersects (mouserect)) {
						if (ai.possibleCourses.Contains (squares [i].PosOnBoard + new Vector2 (1, 1))) {
							if(OnPreMove != null)
							{
								OnPreMove.Invoke();
							}
							pathforanimate = new PathFinder ();
							pathforanimate.find(ai.possibleCourses,ai.Getallcounters(),SelectedCounter,new Vector2(squares[i].PosOnBoard.X + 1,squares[i].PosOnBoard.Y + 1));
							fromcounter = SelectedCounter;
							tocounter = new Vector2(squares[i].PosOnBoard.X +1,squares[i].PosOnBoard.Y +1);
							whomove = WhoMove.White;
							ai.GoBlack(fromcounter,tocounter);
							generate_dcl ();
							PosInPathForAnimate = 1;
							PrepareToMove ();
							IsCounterSelected = false;
							HighlightNext = true;
							IsAnimating = true;
							whowin = ai.whowin;
							if(OnMove != null)
							{
								OnMove.Invoke();
							}
							break;
						}
					}
				}
				}
			}
		}
		/// <summary>
		/// A human click is handled only on White's turn. Black's reply is requested on every frame
		/// where Black is to move and no hop is running, so it waits until the human's hop has
		/// finished.
		/// </summary>
		private void UpdateAIGamePlay(bool mouseclicked)
		{
			if (mouseclicked==true) {
				if(gamemode == CurGameMode.PvsAI && whomove == WhoMove.White  && IsAnimating==false)
					{
					Update_PvAI_HumanInput();
						whowin = ai.whowin;
					}
			}
			if(whomove == WhoMove.Black && IsAnimating==false)
			{
				// GoBlack receives the last human move and returns the computer's move as two
				// numbers; if either is zero, Black stays to move and the request repeats on the
				// next frame.
				int[] intvec = ai.GoBlack(fromcounter,tocounter);
				if(intvec[0] != 0 &&  intvec[1] != 0){
					string from = intvec[0].ToString();
					string to = intvec[1].ToString();
						// Each number is read by decimal digits, the first digit giving the row
						// (Y) and the second the column (X), so 35 becomes the position (5,3).
						Vector2 vfrom = new Vector2(int.Parse( from[1].ToString()),int.Parse( from[0].ToString()));
						fromcounter = vfrom;
						SelectedCounter = vfrom;
						Vector2 vto = new Vector2(int.Parse( to[1].ToString()),int.Parse( to[0].ToString()));
						tocounter = vto;
						whomove = WhoMove.White;
					// Here the route is searched after GoBlack has already moved the counters, and
					// possibleCourses is cleared afterwards so that Draw does not show those
					// targets as highlights.
					pathforanimate = new PathFinder ();
					pathforanimate.find(ai.possibleCourses,ai.Getallcounters(),SelectedCounter,vto);

							PosInPathForAnimate = 1;
							PrepareToMove ();
							generate_dcl ();
							IsCounterSelected = false;
							IsAnimating = true;

					whowin = ai.whowin;
					ai.possibleCourses.Clear ();
					if(OnMove != null)
						{
							OnMove.Invoke();
						}
				}
			}
		}
		/// <summary>
		/// Seeds the hop from the first two route points: the sprite starts on the move's origin
		/// cell and heads for the first waypoint. Callers set PosInPathForAnimate to 1 to match.
		/// </summary>
		void PrepareToMove()
		{
			startposition = new Vector2((pathforanimate.counterpath.poslist[0].X - 1) * CounterSize.X -1 + r.X, (pathforanimate.counterpath.poslist[0].Y - 1) * CounterSize.Y + r.Y);
			location = new Vector2((pathforanimate.counterpath.poslist[0].X - 1) * CounterSize.X -1 + r.X, (pathforanimate.counterpath.poslist[0].Y - 1) * CounterSize.Y + r.Y);
			destination = new Vector2((pathforanimate.counterpath.poslist[1].X - 1) * CounterSize.X -1 + r.X, (pathforanimate.counterpath.poslist[1].Y - 1)* CounterSize.Y + r.Y);
		}
		/// <summary>
		/// Same selection and move rules as UpdatePvPwhiteInput for the human's white counters, but
		/// it raises no OnMove, and the caller copies the win state.
		/// </summary>
		private void Update_PvAI_HumanInput()
		{
			if (IsCounterSelected == false) {
				for (int i = 0; i < dcl.Count; i++) {
					if (dcl [i].IsWhite) {
						Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
						if (dcl [i].pos.Intersects (mouserect)) {	
							SelectedCounter = dcl [i].PosOnBoard;
							ai.clickedCounter = new CLF_win_4test.GameLogic.Counter (dcl [i].PosOnBoard + new Vector2 (1, 1));
							ai.GetPossibleMoveList (SelectedCounter);
							IsCounterSelected = true;
							HighlightNext = false;
							break;
						}
					}
				}
			}
			else {
				if(IsCounterClicked(InputManager.MousePosition))
				{
					Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
					for (int i = 0; i < dcl.Count; i++) {
					if (dcl [i].IsWhite) {
						if (dcl [i].pos.Intersects (mouserect)) {	
							SelectedCounter = dcl [i].PosOnBoard;
							ai.clickedCounter = new CLF_win_4test.GameLogic.Counter (dcl [i].PosOnBoard + new Vector2 (1, 1));
							ai.GetPossibleMoveList (SelectedCounter);
							IsCounterSelected = true;
							break;
						}
					}
				}
				}
				else{
				Rectangle mouserect = new Rectangle (InputManager.MousePosition.X, InputManager.MousePosition.Y, 1, 1);
				for (int i = 0; i < squares.Count; i ++) {
					if (squares [i].pos.Intersects (mouserect)) {
						if (ai.possibleCourses.Contains (squares [i].PosOnBoard + new Vector2 (1, 1))) {
							if(OnPreMove != null)
							{
								OnPreMove.Invoke();
							}
							pathforanimate = new PathFinder ();
							pathforanimate.find(ai.possibleCourses,ai.Getallcounters(),SelectedCounter,new Vector2(squares[i].PosOnBoard.X + 1,squares[i].PosOnBoard.Y + 1));
							fromcounter = SelectedCounter;
							tocounter = new Vector2(squares[i].PosOnBoard.X +1,squares[i].PosOnBoard.Y +1);
							whomove = WhoMove.Black;
							ai.GoWhite(fromcounter,tocounter);
							generate_dcl ();
							PosInPathForAnimate = 1;
							PrepareToMove ();
							IsCounterSelected = false;
							HighlightNext = true;
							IsAnimating = true;
							break;
						}
					}
				}
				}
			}

		}
		/// <summary>
		/// Hit-tests the mouse point, as a 1x1 rectangle, against every counter of either colour.
		/// </summary>
		private bool IsCounterClicked(Point current_mouse)
		{
			for (int i = 0; i < dcl.Count; i++) {
				Rectangle mouserect = new Rectangle (current_mouse.X, current_mouse.Y, 1, 1);
				if (dcl [i].pos.Intersects (mouserect)) {
					return true;
				}
			}
			return false;
		}
		//анимация
		protected Vector2 direction;
		Vector2 Direction{ get{ return direction;} set{ direction = value;}}
		protected bool moving;
		bool Moving {get {return moving;} set {moving = value;}} 
		/// <summary>
		/// A step counts as finished once the sprite is less than 5 pixels from its waypoint.
		/// </summary>
		const float atDestinationLimit = 5.0f;
		const float moveSpeed = 150f;
		private static float MoveSpeed{get { return moveSpeed;}}
		Vector2 destination;
		Vector2 Destination{ get { return destination;}}
		Vector2 location;
		Vector2 Location{ get { return location;}}
		Vector2 startposition;
		Vector2 Startposition{ get { return startposition;}set{ startposition = value;}}
		float DistanceToDestination{ get { return Vector2.Distance(location, destination);}}
		bool AtDestination{ get { return DistanceToDestination < atDestinationLimit;}}
		/// <summary>
		/// Draws in layers: first the frame, then, only while nobody has won, green pulses on the
		/// targets and red marks on the selected square and on the last move's target, and last the
		/// counters.
		/// </summary>
		public void Draw(GameTime gameTime,SpriteBatch sb)
		{
			if (IsActive) {
				sb.Begin ();
				sb.Draw (ContentData.boardframe, r, Color.White);
				if (whowin == WhoWin.none) {
					foreach (Square S in squares) {
						if (HighLightPossibleMoves && ai.possibleCourses.Count > 0) {
							foreach (Vector2 V in ai.possibleCourses) {
								if (S.PosOnBoard == new Vector2 (V.X - 1, V.Y - 1)) {
									GreenHighlightAnimation.Draw (sb, S.pos);
								}
							}
						}
						// SelectedCounter is 1-based while squares are 0-based, hence the shift by
						// (1,1).
						if (S.PosOnBoard == new Vector2 (SelectedCounter.X - 1, SelectedCounter.Y - 1)) {
							sb.Draw (ContentData.redhightlight, S.pos, Color.White);
						}
						if (HighlightNext)
						if (S.PosOnBoard == new Vector2 (tocounter.X - 1, tocounter.Y - 1)) {
							sb.Draw (ContentData.redhightlight, S.pos, Color.White);
						}
					}
				}
				// When idle, counters are drawn in place and the selected one gets a red mark;
				// during a hop the counter on tocounter is skipped and the moving sprite is drawn
				// instead.
				if(!IsAnimating)
				for (drawint = 0; drawint < dcl.Count; drawint++) {
					sb.Draw (dcl [drawint].texture, dcl [drawint].pos, Color.White);
					if((dcl [drawint].PosOnBoard == SelectedCounter) && IsCounterSelected){
						sb.Draw(ContentData.redhightlight,dcl[drawint].pos,Color.White);
					}
				}
				else{
					for (drawint = 0; drawint < dcl.Count; drawint++) {
						if(!(dcl[drawint].PosOnBoard == tocounter)){
							sb.Draw (dcl [drawint].texture, dcl [drawint].pos, Color.White);
							if((dcl [drawint].PosOnBoard == SelectedCounter) && IsCounterSelected){
								sb.Draw(dcl [drawint].texture,dcl[drawint].pos,Color.Green);
							}
						}
						
					}
					// Centres the enlarged sprite on its cell by moving it back by half the extra
					// size: with 62-pixel cells and _sizefactor 1, it is 124 pixels wide and
					// starts 31 pixels left of location.
					Rectangle animrect = new Rectangle ((int)(location.X - CounterSize.X * _sizefactor / 2),(int)(location.Y - CounterSize.Y * _sizefactor / 2),(int)(CounterSize.X + CounterSize.X * _sizefactor),(int)(CounterSize.Y + CounterSize.Y * _sizefactor));
					// whomove already names the next side, so if White is to move, the moving
					// counter is black.
					if(whomove == WhoMove.White)
					{
					sb.Draw(ContentData.blackcounter,animrect,Color.White);
					}
					else
					{
							sb.Draw(ContentData.whitecounter,animrect,Color.White);
					}
				}
				sb.End();
			}
		}
		private double _sizefactor;
		int drawint;
	}
}
