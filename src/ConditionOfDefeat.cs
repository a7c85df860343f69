/*
 * Watches for the end of a round. Once GameManager first reports at least one avatar, the round
 * counts as started. From then on, game over fires at once if the avatar amount drops to zero, or
 * after timeToGameOver seconds during which no uncaptured avatar occupies a slot and no bullet is
 * alive. Bullets are tracked as a set of instance IDs fed by spawn and death events, and Reset
 * clears gameOver and the timer but leaves gameStarted set.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConditionOfDefeat: MonoBehaviour
{
    private float gameOverTimer = 0f;
    private HashSet<int> bullets = new HashSet<int>();

    private bool gameStarted = false;
    private bool gameOver = false;
    
    [SerializeField]
    private float timeToGameOver = 1f;
    
    private void Start()
    {
        GameEventDispatcher.OnBulletSpawn += OnBulletSpawn;
        GameEventDispatcher.OnBulletDeath += OnBulletDeath;
    }

    private void OnDestroy()
    {
        GameEventDispatcher.OnBulletSpawn -= OnBulletSpawn;
        GameEventDispatcher.OnBulletDeath -= OnBulletDeath;
    }

    private void Update()
    {
        if (!gameOver && CheckStartGame())
        {
            if (Singleton<GameManager>.Instance.GetAvatarAmount() == 0)
            {
                gameOver = true;
                GameEventDispatcher.GameOver();
            }
            else if (!AnyAvatarInGame() && !AnyBulletInGame())
            {
                gameOverTimer += Time.deltaTime;
                if (gameOverTimer >= timeToGameOver)
                {
                    gameOver = true;
                    GameEventDispatcher.GameOver();
                }
            }
            else
            {
                // Any avatar or bullet reappearing cancels the countdown, so the grace period must
                // pass uninterrupted.
                gameOverTimer = 0f;
            }
        }
        else
        {
            gameOverTimer = 0f;
        }
    }
    
    private bool CheckStartGame()
    {
        if (gameStarted)
        {
            return true;
        } else if (Singleton<GameManager>.Instance.GetAvatarAmount() > 0)
        {
            gameStarted = true;
            return true;
        }

        return false;
    }
    
    public bool AnyAvatarInGame()
    {
        foreach (AvatarSlot avatarSlot in Singleton<GameManager>.Instance.avatarSlots)
        {
            if (!avatarSlot.IsFree() && !avatarSlot.Avatar.AvDefend.Captured)
            {
                return true;
            }
        }

        return false;
    }
    
    private bool AnyBulletInGame()
    {
        return bullets.Count > 0;
    }

    public bool IsGameOver()
    {
        return gameOver;
    }

    public bool InOvertime() {
        // True only mid-countdown, for example 0.4 s into a 1 s timeout.
        return gameOverTimer > 0 && gameOverTimer < timeToGameOver;
    }

    public void Reset()
    {
        gameOver = false;
        gameOverTimer = 0f;
    }

    private void OnBulletSpawn(GameObject bullet)
    {
        // The HashSet ignores repeated spawns of the same ID, and removing an unknown ID does
        // nothing.
        bullets.Add(bullet.gameObject.GetInstanceID());
    }

    private void OnBulletDeath(GameObject bullet)
    {
        bullets.Remove(bullet.gameObject.GetInstanceID());
    }
}
