/*
 * Wraps a GameObject instantiated from a Resources prefab and keeps its own copy of the local
 * position and scale. It maps game coordinates, whose y grows downward, onto the local position
 * through GameManager.cx and GameManager.cy. setObject must run before any other member, since
 * they all use obj.
 */
using UnityEngine;

public class CustomObject {
	public GameObject obj;
	protected Vector3 position = new Vector3();
	protected Vector3 scale = new Vector3();
    protected Vector3 orgScale = new Vector3();
	protected Quaternion rotate = new Quaternion();

	public virtual void destroy() {
		obj.SetActive(false);
		Object.Destroy(obj);
	}

	public virtual void hide() {
        if(obj.activeSelf) obj.SetActive(false);
	}

	public virtual void show() {
        if(!obj.activeSelf) obj.SetActive(true);
	}

    public bool isShow() {
        return obj.activeSelf;
    }
	
	/// <summary>
	/// The object starts inactive, and the prefab's local transform is recorded so later position
	/// calls keep its z.
	/// </summary>
	public void setObject(string str) {
		GameObject temp = (GameObject)Resources.Load("Prefabs/"+str);
		obj = Object.Instantiate(temp) as GameObject;
        obj.SetActive(false);
		
		// 원본을 기억해 두어야 한다
		position = obj.transform.localPosition;
		rotate = obj.transform.localRotation;
		scale = obj.transform.localScale;
        orgScale = scale;
	}
	
	public void setScale(float x, float y, float z) {
		scale.x = x;
		scale.y = y;
		scale.z = z;
		obj.transform.localScale = scale;
	}
	
	/// <summary>
	/// The z scale stays 1.
	/// </summary>
	public void setScale(float s) {
		scale.x = s;
		scale.y = s;
		scale.z = 1;
		obj.transform.localScale = scale;
	}
	
	public GameObject getObject() { return obj; }

	/// <summary>
	/// Subtracting y makes positive y move down, as in setPosition.
	/// </summary>
	public void addPosition(float x, float y) {
		position.x += x;
		position.y -= y;
		obj.transform.localPosition = position;
	}
	
	public virtual void setPosition(float x, float y) {
		setPosition(x, y, position.z);
	}

	/// <summary>
	/// With cx 100 and cy 50, (130, 20) becomes local (30, 30). getPosX and getPosY invert this,
	/// truncating to int.
	/// </summary>
	public virtual void setPosition(float x, float y, float z) {
		position.x = x-GameManager.cx;
		position.y = GameManager.cy-y;
		position.z = z;
		obj.transform.localPosition = position;
	}	
	
	public virtual int getPosX() {
		return (int)(obj.transform.localPosition.x+GameManager.cx);
	}
	
	public virtual int getPosY() {
		return (int)(GameManager.cy-obj.transform.localPosition.y);
	}
	
	public void addZ(float z) {
		if(z == 0) return;
		position.z += z;
		obj.transform.localPosition = position;
	}

	public void setZ(float z) {
		if(position.z == z) return;
		position.z = z;
		obj.transform.localPosition = position;
	}

    public float getZ() {
        return position.z;
    }

	/// <summary>
	/// Rotates by the same angle around X and Z.
	/// </summary>
	public void setRotateX(float z) {
		obj.transform.rotation = Quaternion.Euler(z, 0, z);
	}
	
	public void setRotateY(float z) {
		obj.transform.rotation = Quaternion.Euler(0, 0, z);
	}
	
	public T GetComponent<T>() where T : Component
    {
        return obj.GetComponent<T>();
    }
}
