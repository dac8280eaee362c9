/*
 * Runs the game's screen flow as a queue of states, starting with the five states queued in the
 * constructor and ending in MainMenu. Each Update performs only one phase of the current state,
 * chosen by funcOrder, and onExit moves on to the next queued state. It also owns the
 * ConditionManager and rebuilds its queue whenever it falls below the minimum size.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BUTTON.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using BUTTON.Conditions;
namespace BUTTON.States
{
    public class StateInfo : GameComponent, IButtonState
    {
        Queue<IButtonState> stateQueue;
        IButtonState lastState;
        SpriteManager spriteManger;
        IButtonState currentState;
        /// <summary>
        /// This field is public so other code can move the machine between phases. Inside this
        /// class it is only ever set to ON_ENTER, in the constructor and in onExit.
        /// </summary>
        public funcToCall funcOrder;
        Game game;
        ConditionManager conditionManager;
        bool debugPrintState = false;
        public StateInfo(Game game, SpriteManager spriteManger)
            : base(game)
        {
            // The cast throws if the game is not a Game1. The queue is built right away so
            // conditions exist before the first Update.
            conditionManager = new ConditionManager((Game1)game);

            conditionManager.buildQueue();
            this.spriteManger = spriteManger;
            this.game = game;
            stateQueue = new Queue<IButtonState>();
            funcOrder = funcToCall.ON_ENTER;
            stateQueue.Enqueue(new LegalState(this, spriteManger));
            stateQueue.Enqueue(new LogoProdState(this, spriteManger));
            stateQueue.Enqueue(new LogoState(this, spriteManger));
            stateQueue.Enqueue(new AlvolioState(this, spriteManger));
            stateQueue.Enqueue(new MainMenu(this, spriteManger));
            currentState = stateQueue.Dequeue();
        }
        public SpriteManager GetSpriteManager()
        {
            return spriteManger;
        }
        /// <summary>
        /// The new manager is not built here; Update calls buildQueue once its queue size is below
        /// getMinQueueSize.
        /// </summary>
        public void refreshConditionManger()
        {
            conditionManager = new ConditionManager((Game1)game);
        }
        public override void Update(GameTime gameTime)
        {
            if (conditionManager.getConditionQueueSize() < conditionManager.getMinQueueSize())
            {
                conditionManager.buildQueue();
            }
            if (funcOrder == funcToCall.ON_ENTER)
            {
                onEnter();
            }
            else if (funcOrder == funcToCall.UPDATE)
            {
                // Nothing in this class leaves UPDATE, so the switch to DRAW or ON_EXIT must come
                // through funcOrder from outside.
                currentState.Update(gameTime);
            }
            else if (funcOrder == funcToCall.DRAW)
            {
                draw();
            }
            else if (funcOrder == funcToCall.ON_EXIT)
            {
                onExit();

            }
            else
            {
                System.Console.WriteLine("Big Problem in state machine in update function");
            }
            base.Update(gameTime);
        }
        public void draw()
        {
            currentState.draw();
        }
        public void onEnter()
        {
            if (debugPrintState == true)
            {
                System.Console.WriteLine("Entering state " + currentState.GetType().ToString());
            }
            currentState.onEnter();
        }
        public void onExit()
        {
            // The state's own onExit runs first, then the next state is dequeued. Queue.Dequeue
            // throws if the queue is empty, so a following state must be queued with addState
            // before any exit.
            currentState.onExit();
          
            if (debugPrintState == true)
            {
                System.Console.WriteLine("Leaving state " + currentState.GetType().ToString());
            }
            lastState = currentState;
            currentState = stateQueue.Dequeue();
            funcOrder = funcToCall.ON_ENTER;

        
        }
        public Game1 getGame()
        {
            return (Game1)game;
        }
        public void addState(IButtonState state)
        {
            stateQueue.Enqueue(state);
        }

        public ConditionManager getConditionManger()
        {
            return conditionManager;
        }
    }
}
