/*
 * Plays a particle effect from the Effect prefab folder, honouring the system's startDelay. With
 * no delay, play shows and starts it at once. Otherwise it stays hidden while isPlay, called every
 * frame, adds up frame time until the delay passes, then shows and plays it.
 */
using UnityEngine;

public class EffectParticle : CustomObject {

	ParticleSystem ps;
	float nStartDelayTime = 0;
	public EffectParticle(string str) {
		nStartDelayTime = 0;
		setObject("Effect/"+str);
		ps = GetComponent<ParticleSystem>();
	}
	
	public override void destroy() {
        // Clears the delay counter so a reused instance starts its wait from zero.
        nStartDelayTime = 0;
		if(ps != null) {
			if(ps.IsAlive()) ps.Stop();
			ps.Clear();
			ps = null;
		}
		base.destroy();
	}
	
	public void stop() {
		if(ps != null) ps.Stop();
		hide();
	}
	
    public bool isPlay() {
        if(!isShow()) {
            float a = 0;
            a = Time.deltaTime;
            nStartDelayTime += a;

            if(nStartDelayTime >= ps.startDelay) {	// 설정된 재생시간이 끝나면 실행
                show();
                if(ps != null) ps.Play();
            }
        }

        if(ps == null) return false;
        // An effect still hidden while waiting out its delay counts as playing.
        if(!isShow()) return true;	// 시간이 되어 보여지지 않은 상태는 아직 플레이 중

        return ps.IsAlive();
    }

    public bool isHalfTimeOver() {		// Half 타임을 지났나?
        // Compares elapsed time with half the particle start lifetime.
        if(ps.time > ps.startLifetime/2.0f) return true;
        return false;
    }

    public void setStartDelay(float nDelay) {		// 이펙트 플레이를 지연시킬 시간 조정
        ps.startDelay = nDelay;
    }

	public void play(bool bloop = false) {
        if(ps.startDelay == 0) {
		    show();
		    if(ps != null) {
			    if(bloop) ps.loop = true;
			    ps.Play();
		    }
        } else {			// 시작시간을 지연했으면, nStartDelayTime을 0부터 다시 시작
            nStartDelayTime = 0;
            if(bloop) ps.loop = true;
        }
	}
}
