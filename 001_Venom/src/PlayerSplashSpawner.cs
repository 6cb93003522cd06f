/*
 * Spawns splash particle effects at the player. Splash parents a new splash to the player and
 * raises the bounce of its "splash"-tagged systems, then lowers it again after 400 ms. The two
 * landing spawners take a vertical speed value and use it to scale a one-shot effect. Each spawned
 * object is destroyed on a timer: 10 seconds for splashes and 1.5 seconds for landing effects.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class PlayerSplashSpawner : MonoBehaviour
{
    /// <summary>
    /// Every splash from Splash is added here; entries are not removed when their objects are
    /// destroyed.
    /// </summary>
    private List<ParticleSystem> splashParticles;
    [SerializeField]
    private ParticleSystem splashParticlePrefab;

    [SerializeField]
    private ParticleSystem landingShibukiPrefab;

    [SerializeField]
    private ParticleSystem landingSplashPrefab;


    private List<ParticleSystem> allChildParticles;
    /// <summary>
    /// Milliseconds the raised bounce stays before endBounce is applied.
    /// </summary>
    private int waitTime = 400;

    private float startBounce = 0.7f;
    private float endBounce = 0.5f;

    public System.Action OnWaterParticleSpawned;
    
    public void Start()
    {
        // Splash adds to this list, so it depends on Start having run.
        splashParticles = new List<ParticleSystem>();
    }

    public void Splash()
    {
        //飛沫をスポーン
        var splashParticle = Instantiate(splashParticlePrefab, transform.position, transform.rotation * splashParticlePrefab.transform.rotation);
        //プレイヤーの子に
        splashParticle.transform.parent = transform;
        
        //すべての子要素のbounceを0.7に(遅延処理を使って衝突から少し遅らせる)
        ChangeSplashCollision(splashParticle).Forget();
        // The bounce change is started but not awaited, so its delay runs alongside the effect.
        splashParticle.Play();
        splashParticles.Add(splashParticle);
        // Removed after 10 seconds, whether or not its particles are done.
        Destroy(splashParticle.gameObject,10f);
    }

    /// <summary>
    /// 飛沫にぶつかったときの挙動を指定
    /// また一定時間で解除
    /// </summary>
    public async UniTaskVoid ChangeSplashCollision(ParticleSystem splashParticle)
    {
        GameObject splashParent = splashParticle.gameObject;
        //取得した子の持つParticleSystemを格納
        // Kept per splash, so a later splash does not replace the list this one resets.
        var allChildParticles = new List<ParticleSystem>(splashParent.GetComponentsInChildren<ParticleSystem>());

        //取得したすべての子のうち、splashと冠していて、
        //衝突したらはじくように設定
        foreach (var childParticle in allChildParticles)
        {
            //splashでなかったら処理を飛ばし
            if(childParticle.gameObject.tag != "splash")continue;

            //反発設定
            var collision = childParticle.collision;
            // GetComponentsInChildren includes the splash's own root system, so the root is
            // changed too if it carries the tag.
            collision.bounce = new ParticleSystem.MinMaxCurve(startBounce);
        }

        //遅延処理をして衝突から少し遅らせる
        try
        {
            // The token belongs to this spawner's GameObject; if that is destroyed during the
            // wait, the method returns and the bounce is never lowered.
            await UniTask.Delay(waitTime,cancellationToken: this.GetCancellationTokenOnDestroy());
        }
        catch(System.OperationCanceledException)
        {
            return;
        }


        foreach (var childParticle in allChildParticles)
        {
            //splashでなかったら処理を飛ばし
            if(childParticle.gameObject.tag != "splash")continue;

            //反発設定を解除
            var collision = childParticle.collision;
            // After the delay, each tagged system gets the lower bounce of 0.5.
            collision.bounce = new ParticleSystem.MinMaxCurve(endBounce);
        }
    }
    
    
    public void landingShibukiBigSpawn(float linearVelocityY)
    {
        var landingShibuki = Instantiate(landingShibukiPrefab, transform.position, landingShibukiPrefab.transform.rotation);

        // Maps the speed onto 0..1 between 15 and 35. For example, 25 gives t = 0.5 and scale
        // 1.15; 15 or below gives 1, and 35 or above gives 1.3.
        float t = (Mathf.Clamp(linearVelocityY, 15f, 35f) - 15f) / (35f - 15f);
        float scaleFactorShibuki = Mathf.Lerp(1f, 1.3f, t);

        float lifeTime = 1.5f;

        foreach (ParticleSystem shibuki in landingShibuki.GetComponentsInChildren<ParticleSystem>())
        {
            // Scales every particle system in the effect, the root included.
            shibuki.transform.localScale = new Vector3(scaleFactorShibuki, scaleFactorShibuki, scaleFactorShibuki);
        }
        
        Destroy(landingShibuki.gameObject, lifeTime);
    }


    //陸に上がったときの水滴
    public void landingSplashSpawn(float linearVelocityY)
    {
        var landingSplash = Instantiate(landingSplashPrefab,transform.position, landingSplashPrefab.transform.rotation);

        // t covers 5..35 and drives the scale; t2 covers 5..20 and drives lifetime and the speed
        // limit. Example: speed 12.5 gives t = 0.25 (scale 0.925) and t2 = 0.5.
        float t = (Mathf.Clamp(linearVelocityY, 5f, 35f) - 5f) / (35f-5f);
        float t2 = (Mathf.Clamp(linearVelocityY, 5f, 20f) - 5f) / (20f-5f);

        float scaleFactor = Mathf.Lerp(0.7f, 1.6f, t);
        float lifeTime = 1.5f;
        
        
        foreach(var landingSplashChild in landingSplash.GetComponentsInChildren<ParticleSystem>())
        {
            // Stopped before editing, so the new shape and burst apply on the Play at the end of
            // the loop.
            landingSplashChild.Stop();
            landingSplashChild.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);

            var shape = landingSplashChild.shape;
            var emission = landingSplashChild.emission;
            var main = landingSplashChild.main;
            
            // At full t2 this is 0.5 to 1 second; at speed 5 or below t2 is 0, so particles get
            // zero lifetime.
            main.startLifetime = new ParticleSystem.MinMaxCurve(0.5f * t2, 1f * t2);//命の長さ
            
            var velocityOverLifetime = landingSplashChild.limitVelocityOverLifetime;
            velocityOverLifetime.enabled = true;
            
            //速度の制限を急に
            var limit = velocityOverLifetime.limitX;
            // Scales the prefab's X limit by t2, then writes that same curve to X, Y and Z, so all
            // three axes share it.
            limit.constantMax *= t2;
            limit.constantMin *= t2;
            
            velocityOverLifetime.limitX = limit;
            velocityOverLifetime.limitY = limit;
            velocityOverLifetime.limitZ = limit;
            
            
            
            // Only the first burst is edited, so the prefab must define at least one.
            var burst = emission.GetBurst(0);
                
            //角度を小さく
            if (linearVelocityY < 15f)
            {
                // Below speed 15 the cone is 45 degrees with 7 particles; at 15 or more it narrows
                // to 30 degrees with 15 particles.
                shape.angle = 45;
                burst.count = new ParticleSystem.MinMaxCurve(7);
            }
            else
            {
                shape.angle = 30;
                burst.count = new ParticleSystem.MinMaxCurve(15);
            }
            
            // GetBurst returns a copy, so the edited burst has to be written back for it to take
            // effect.
            emission.SetBurst(0, burst);
            landingSplashChild.Play();
        }

        Destroy(landingSplash.gameObject, lifeTime);
    }


}
