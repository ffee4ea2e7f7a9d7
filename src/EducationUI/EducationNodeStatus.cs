/*
 * Holds the per-frame loop and the pause and game-status state. Pausing is reference-counted
 * through pauseCount, and paused follows count > 0, switching Time.timeScale and unit pausing only
 * on real transitions. The status setter runs one hook per state. GameUpdate runs update then
 * lateUpdate each frame, and update advances status from Prepare to Start to Progress on
 * consecutive frames.
 */
using UnityEngine;

namespace EducationUI
{
    public partial class EducationNode
    {
       private int _pauseCount;
        /// <summary>
        /// Counts nested pause requests. For example, two increases give 2 and pause the game, one
        /// decrease leaves it paused at 1, and the second resumes it at 0. A decrease below zero
        /// keeps paused false.
        /// </summary>
        public int pauseCount
        {
            get
            {
                return _pauseCount;
            }
            private set
            {
                if (_pauseCount == value)
                {
                    return;
                }

                _pauseCount = value;
                paused = _pauseCount > 0;
            }
        }

        private bool _paused;
        public bool paused
        {
            get
            {
                return _paused;
            }

            private set
            {
                if (_paused == value)
                {
                    return;
                }

                // Only true/false transitions reach pauseGame or resumeGame, so repeated pause
                // requests do not re-pause the units.
                _paused = value;
                if (_paused)
                {
                    pauseGame();
                }
                else
                {
                    resumeGame();
                }
            }
        }

        private GameStatus _status;
        public GameStatus status
        {
            get
            {
                return _status;
            }
            set
            {
                if (_status == value)
                {
                    return;
                }

                _status = value;
                if (_status == GameStatus.Start)
                {
                    startGame();
                }
                else if (_status == GameStatus.Progress)
                {
                    progressGame();
                }
                else if (_status == GameStatus.Stop)
                {
                    stopGame();
                }
                else if (_status == GameStatus.Over)
                {
                    overGame();
                }
            }
        }

        public void increasePauseCount()
        {
            pauseCount++;
        }

        public void decreasePauseCount()
        {
            pauseCount--;
        }

        private void pauseGame()
        {
            unitMgr.pauseAllUnits();
            // A timeScale of 0 also makes Time.deltaTime 0, so GameUpdate passes dt 0 while
            // paused.
            Time.timeScale = 0;
        }

        private void resumeGame()
        {
            unitMgr.resumeAllUnits();
            Time.timeScale = 1;
        }

        public void pauseEngine()
        {
    
        }

        public void resumeEngine()
        {

        }

        private void startGame()
        {
        }

        private void progressGame()
        {
        }
        
        private void stopGame()
        {

        }

        private void overGame()
        {

        }

        private void battleBegin()
        {
            status =  GameStatus.Start;
        }

        private void GameUpdate(object param = null)
        {
            // Time.deltaTime is scaled by timeScale.
            float dt = Time.deltaTime;
            update(dt);
            lateUpdate(dt);
        }
        
        private void update(float dt)
        {
            mainData.update(dt);
            unitMgr.update(dt);
            updateDialogue(dt);
            
            // On frame 1 the status goes from Prepare to Start; on frame 2 it goes from Start to
            // Progress; from then on each frame runs updateBattle. mainData and units still update
            // on every frame, including these transition frames.
            if (_status == GameStatus.Prepare)
            {
                battleBegin();
            }
            else if (_status == GameStatus.Start)
            {
                startUpdate(dt);  
            }
            else if (_status == GameStatus.Progress)
            {
                progressUpdate(dt);
            }
            else if (_status == GameStatus.Stop)
            {
                stopUpdate(dt);
            }
            else if (_status == GameStatus.Over)
            {
                overUpdate(dt);
            }
        }

        private void lateUpdate(float dt)
        {
            mainData.lateUpdate(dt);
            lateUpdateUI(dt);
            // Network status is polled every frame here rather than driven by events.
            ntpUpdateNetworkStatus();
        }
        
        private void startUpdate(float dt)
        {
            status = GameStatus.Progress;
        }

        private void progressUpdate(float dt)
        {
            updateBattle(dt);
        }

        private void stopUpdate(float dt)
        {

        }

        private void overUpdate(float dt)
        {

        }
    }
}
