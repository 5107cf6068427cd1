/*
 * Static helpers for eggs, plus enums for effects, game modes, platforms and statistic keys. Tag
 * lookups find eggs and either shrink them through their EggBehaviour or destroy them via
 * DestroyEgg. DestroyEgg keeps the static EggBehaviour.EggNumber count in step with each destroyed
 * egg and spawns that egg's explosion prefab. TakeInstance handles singleton selection during
 * Awake.
 */
using UnityEngine;

public enum Effect
{
    Explosion,
    Shrink
}

public enum GameMode
{
    Traditional,
    Gyroscope
}

public enum Platform
{
    Windows,
    Phone
}

public enum AchievementsVariables
{
    None,
    GetTotalNumberOfDeaths,
    GetTotalNumberOfEggsJuggled,
    GetTotalNumberOfEggsLost,
    GetTotalNumberOfGamesPlayed,
    GetTotalNumberOfSecondsPlayed,
    GetTotalNumberOfEggsShrinked,
    GetTotalNumberOfNormalEggsShrinked,
    GetTotalNumberOfExplodingEggsShrinked,
    GetTotalNumberOfMultiplyEggsShrinked,
    GetTotalNumberOfChubbyEggsShrinked,
    GetTotalNumberOfMagishrinkEggsShrinked,
    GetTotalNumberOfMagishrinkUsed
}

public class Utils : MonoBehaviour
{
    public const float EXPLOSION_OFFSET = 1.9f;

    public static int DestroyEggsWithTag(string tag, Effect effect)
    {
        GameObject[] eggs = GameObject.FindGameObjectsWithTag(tag);
        int destroyedEggs = eggs.Length;
        // The count returned is every egg found with the tag, whichever effect is applied, so
        // shrunk eggs are counted even though they are not destroyed here.
        for (int i = 0; i < destroyedEggs; i++)
        {
            if (effect == Effect.Shrink)
            {
                eggs[i].GetComponent<EggBehaviour>().ShrinkEffect();
            }
            
            else
            {
                DestroyEgg(eggs[i]);
            }
        }

        return destroyedEggs;
    }

    /// <summary>
    /// Sums the results for five tags, and an egg with none of these tags is left alone. For
    /// example, 3 "Egg" and 2 "ExplodingEgg" objects give 5.
    /// </summary>
    public static int DestroyEggs(Effect effect)
    {
        int destroyedEggs = 0;

        destroyedEggs += DestroyEggsWithTag("Egg", effect);
        destroyedEggs += DestroyEggsWithTag("ExplodingEgg", effect);
        destroyedEggs += DestroyEggsWithTag("MultiplyEgg", effect);
        destroyedEggs += DestroyEggsWithTag("TougherEgg", effect);
        destroyedEggs += DestroyEggsWithTag("ShrinkerEgg", effect);

        return destroyedEggs;
    }

    public static void DestroyEgg(GameObject egg)
    {
        // The counter drops once for each DestroyEgg call, before the egg object is removed.
        EggBehaviour.EggNumber--;
        Transform eggTransform = egg.transform;
        GameObject explosionPrefab = egg.GetComponent<EggBehaviour>().explosionPrefab;

        egg.GetComponent<EggBehaviour>().DestroyTutorialObject();

        // The explosion keeps the egg's x and y but takes a fixed z of -1 instead of the egg's
        // depth.
        Vector3 position = new Vector3(eggTransform.position.x, eggTransform.position.y,
            -1f);
        Instantiate(explosionPrefab, position, Quaternion.identity);
        // Unity's Destroy takes effect at the end of the frame, so the egg still exists for the
        // rest of this frame.
        Destroy(eggTransform.gameObject);
    }

    public static void SetEggActive(string tag, bool active)
    {
        GameObject[] eggs = GameObject.FindGameObjectsWithTag(tag);

        foreach (var egg in eggs)
        {
            // Only the SpriteRenderer is toggled, so hidden eggs stay active and keep running
            // their components.
            egg.GetComponent<SpriteRenderer>().enabled = active;
        }
    }

    /// <summary>
    /// Takes a singleton's INSTANCE in Awake as UITelsanex does: the first instance to wake is kept,
    /// and any later copy destroys its whole GameObject.
    /// </summary>
    public static T TakeInstance<T>(T instance, T self) where T : MonoBehaviour
    {
        // The caller must store the returned value in its INSTANCE field. When instance already
        // equals self, it is returned unchanged.
        if (instance == null)
        {
            return self;
        }

        if (instance != self)
        {
            Destroy(self.gameObject);
        }

        return instance;
    }
}
