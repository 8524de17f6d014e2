/*
 * Wraps a _FacebookImage component. prepare hands it a user id, shows the object and starts
 * fetching the picture, and update is then polled until the component reports it is done.
 */
using UnityEngine;

public class FacebookImage : CustomObject {

    public _FacebookImage _tex;
    public bool bComplete = false;

    public FacebookImage() {
        setObject("ImageFB");
        _tex = GetComponent<_FacebookImage>();
    }

    public override void destroy() {
        base.destroy();
        Object.Destroy(_tex);
    }

    public void prepare(string userid, bool bGoogle = false) {
        _tex.userid = userid;
        obj.SetActive(true);
        if(bGoogle) _tex.setGoogle(true);
        _tex.getPicture();
    }

    public bool update() {
        // Latches completion: once true, update keeps returning true even if _tex.bComplete
        // changes later.
        if(_tex.bComplete && !bComplete) {
            bComplete = true;
        }
        
        return bComplete;
    }
}
