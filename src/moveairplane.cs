using UnityEngine;

/// <summary>
/// The player's flight: the plane goes along its heading at speed/20 units a second, takes the
/// throttle, the brakes and a steering drag, and keeps positiony, the height over 10, for the
/// altimeter.
/// </summary>
public class moveairplane : MonoBehaviour {
	public static float speed;
	public static float positiony;
	
	public bool gearUp;
	public bool accelerationUp;
	public bool hudChangingAcceleration;
	public bool hudChangingSlide;
	public bool turbinaLeftDamage;
	public bool turbinaRightDamage;
	public bool pouso;
	public bool playerIsDead;
	
	public float velocidadeMaxima = 1500;
	public float aceleracao = 200;
	public float freio = 300;
	// Degrees per pixel of drag, and degrees a second that a damaged engine pulls.
	public float sensibilidade = 0.2f;
	public float puxaoTurbina = 10;
	
	Vector2 posAnterior;
	
	/// <summary>
	/// Puts the plane at (x, y, z) at that speed, flying again.
	/// </summary>
	public void startParameters(float velocidade, float x, float y, float z) {
		speed = velocidade;
		transform.position = new Vector3(x, y, z);
		playerIsDead = false;
		pouso = false;
	}
	
	public void destruirAviao() {
		playerIsDead = true;
		MissionConfig.playerExplodiu = true;
	}
	
	void Update () {
		if(playerIsDead) return;
		
		// The throttle moves the speed only while it is held, between 0 and the top speed.
		if(hudChangingAcceleration) {
			speed += (accelerationUp ? aceleracao : -aceleracao) * Time.deltaTime;
			speed = Mathf.Clamp(speed, 0, velocidadeMaxima);
		}
		
		if(pouso && BreakAction.breakAll) {
			speed = Mathf.Max(0, speed - freio * Time.deltaTime);
		}
		
		// A drag that is on no HUD control pitches the plane up and down and rolls it sideways.
		if(TGTouchManager.state == TGTouchManager.STATE_MOVING && !hudChangingAcceleration && !hudChangingSlide) {
			Vector2 arrasto = TGTouchManager.pos - posAnterior;
			transform.Rotate(-arrasto.y * sensibilidade, 0, -arrasto.x * sensibilidade);
		}
		posAnterior = TGTouchManager.pos;
		
		if(turbinaLeftDamage) transform.Rotate(0, -puxaoTurbina * Time.deltaTime, 0);
		if(turbinaRightDamage) transform.Rotate(0, puxaoTurbina * Time.deltaTime, 0);
		
		transform.Translate(0, 0, (speed / 20) * Time.deltaTime);
		positiony = transform.position.y / 10;
	}
}
