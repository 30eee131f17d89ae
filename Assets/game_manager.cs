/*
 * Tracks round progress in static fields that pickup, GUI and player scripts share, and drives the
 * round cycle from Update. When four pickups have been counted, RoundStart advances the round,
 * raises ResetPickupSpawners for one second so other scripts can react, and clears the pedestal
 * particles. In level 3 it also stores the completed round count as the high score. Player death
 * starts a single fade to LoadLevelNumberOnDeath, guarded by LevelLoading. Awake and
 * OnLevelWasLoaded put the statics back to their starting values, since static fields outlive a
 * scene load.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_manager : MonoBehaviour
{
    [NonSerialized] public static int RoundNumber = 1;
    [NonSerialized] public static int PickupsCollected;
    [NonSerialized] public static bool ItemInHand;
    private bool LevelLoading;
    public int LoadLevelNumberOnDeath;
    public GameObject GuiObjectYouAreDead;
    public GameObject GuiObjectNewHighScore;
    [NonSerialized] public static bool GuiInteractionIsHappening;
    [NonSerialized] public static int FinalScore;
    private bool PickupsComplete;
    [NonSerialized] public static bool ResetPickupSpawners;
    public GameObject SpawnerObject1;
    public GameObject SpawnerObject2;
    public GameObject SpawnerObject3;
    public GameObject SpawnerObject4;
    public GameObject PickupObject1;
    public GameObject PickupObject2;
    public GameObject PickupObject3;
    public GameObject PickupObject4;
    public GameObject PedestalResetParticleParent;
    public GameObject PedestalParticle1Object;
    public GameObject PedestalParticle2Object;
    public GameObject PedestalParticle3Object;
    public GameObject PedestalParticle4Object;

    public virtual void Awake()
    {
        controller_player.PlayerDead = false;
        GuiInteractionIsHappening = false;
        PickupsCollected = 0;
        ItemInHand = false;
        LevelLoading = false;
        FinalScore = 0;
        RoundNumber = 1;
        PickupsComplete = false;
        ResetPickupSpawners = false;
    }

    public virtual void Update()
    {
        // LevelLoading stays true after the first call, so the fade is requested once per death
        // rather than every frame.
        if (controller_player.PlayerDead && (!LevelLoading))
        	LoadLevelOnDeath();
        // RoundNumber - 1 is the count of completed rounds. In round 5 with a stored high score of
        // 3, 4 > 3 shows the banner; RoundStart hides it again seven seconds after it begins.
        if ((RoundNumber - 1) > PlayerPrefs.GetInt("HighScore", 0) && (!GuiObjectNewHighScore.activeInHierarchy) && Application.loadedLevel == 3)
        	GuiObjectNewHighScore.SetActive(true);
        // PickupsComplete blocks a second RoundStart while one is running, and RoundStart also
        // zeroes PickupsCollected at once.
        if (PickupsCollected == 4 && (!PickupsComplete))
        	StartCoroutine(RoundStart());
        // Turns each spawner back on whenever its pickup is parented to it, as happens after
        // gem_behavior.Reset reattaches the pickup.
        if (PickupObject1.transform.parent == SpawnerObject1.transform)
        	SpawnerObject1.SetActive(true);
        if (PickupObject2.transform.parent == SpawnerObject2.transform)
        	SpawnerObject2.SetActive(true);
        if (PickupObject3.transform.parent == SpawnerObject3.transform)
        	SpawnerObject3.SetActive(true);
        if (PickupObject4.transform.parent == SpawnerObject4.transform)
        	SpawnerObject4.SetActive(true);
    }

    public virtual void LoadLevelOnDeath()
    {
        LevelLoading = true;
        load_level_fade.levelToLoad = LoadLevelNumberOnDeath;
        Camera.main.SendMessage("fadeOut");
        GuiObjectYouAreDead.SetActive(true);
    }

    public virtual IEnumerator RoundStart()
    {
        // ResetPickupSpawners stays true for one second so that the per-frame checks in
        // gem_behavior and the round text can see it before it is cleared.
        PickupsComplete = true;
        PickupsCollected = 0;
        RoundNumber++;
        print("RoundNumber == " + RoundNumber);
        ResetPickupSpawners = true;
        StartCoroutine(ParticleReset());
        yield return new WaitForSeconds(1);
        ResetPickupSpawners = false;
        PickupsComplete = false;
        // After finishing round 1, RoundNumber is 2 and FinalScore is 1.
        FinalScore = RoundNumber - 1;
        if (FinalScore > PlayerPrefs.GetInt("HighScore", 0) && Application.loadedLevel == 3)
        	PlayerPrefs.SetInt("HighScore", FinalScore);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(6);
        GuiObjectNewHighScore.SetActive(false);
    }

    public virtual IEnumerator ParticleReset()
    {
        // The shared reset effect shows for three seconds, while each pedestal effect is cleared
        // and its object switched off.
        PedestalResetParticleParent.SetActive(true);
        ((ParticleSystem) PedestalParticle1Object.GetComponent(typeof(ParticleSystem))).Clear();
        PedestalParticle1Object.SetActive(false);
        ((ParticleSystem) PedestalParticle2Object.GetComponent(typeof(ParticleSystem))).Clear();
        PedestalParticle2Object.SetActive(false);
        ((ParticleSystem) PedestalParticle3Object.GetComponent(typeof(ParticleSystem))).Clear();
        PedestalParticle3Object.SetActive(false);
        ((ParticleSystem) PedestalParticle4Object.GetComponent(typeof(ParticleSystem))).Clear();
        PedestalParticle4Object.SetActive(false);
        yield return new WaitForSeconds(3);
        PedestalResetParticleParent.SetActive(false);
    }

    public virtual void OnLevelWasLoaded(int LevelNumber)
    {
        // Only levels 1 to 3 reset the shared state; other levels leave it as it is.
        // LoadLevelNumberOnDeath is zeroed here, overriding any Inspector value.
        switch (LevelNumber) {
        case 1:
        case 2:
        case 3:
        {
            controller_player.PlayerDead = false;
            GuiInteractionIsHappening = false;
            PickupsCollected = 0;
            ItemInHand = false;
            LevelLoading = false;
            LoadLevelNumberOnDeath = 0;
            FinalScore = 0;
            RoundNumber = 1;
            PickupsComplete = false;
            ResetPickupSpawners = false;
            break;
        }}
    }

    public virtual void Main()
    {
    }
}
