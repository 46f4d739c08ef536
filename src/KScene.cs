/*
 * Base for scene handlers: subclasses override the protected hooks, and a caller drives the public
 * wrappers. Two flags make enter and exit alternate. A new scene counts as exited, SceneEnter runs
 * its hook only when not already entered, SceneStay only while entered, and SceneExit only when
 * not already exited.
 */
using UnityEngine;
using System.Collections;

public class KScene
{
    public string keyName;
    bool _isSceneEntered;
    bool _isSceneExited;

    public KScene()
    {
        _isSceneEntered = false;
        // Starting as exited lets the first SceneEnter go through and makes an early SceneExit a
        // no-op.
        _isSceneExited = true;
    }
    protected virtual void OnPreLoadAsync(string currentSceneName)
    {
    }
    protected virtual void OnEnvironmentLoadAsync(string currentSceneName, float progress)
    {
    }
    protected virtual IEnumerator OnLoadAsync(string currentSceneName)
    {
        yield return null;
    }

    protected virtual void OnSceneEnter(string prevSceneName)
    {

    }
    protected virtual void OnSceneStay()
    {

    }
    protected virtual void OnSceneExit(string nextSceneName)
    {

    }

    public void PreLoadAysnc(string currentSceneName)
    {
        OnPreLoadAsync(currentSceneName);
    }
    public void EnvironmentLoadAsync(string currentSceneName, float progress)
    {
        OnEnvironmentLoadAsync(currentSceneName, progress);
    }
    public IEnumerator DoLoadAsync(string currentSceneName)
    {
        // Returns the hook's iterator without running it; the caller has to step it, for example
        // with StartCoroutine.
        return OnLoadAsync(currentSceneName);
    }

    public void SceneEnter(string prevSceneName)
    {
        if (_isSceneEntered) { return; }

        _isSceneEntered = true;
        _isSceneExited = false;
        OnSceneEnter(prevSceneName);
    }
    public void SceneStay()
    {
        // Calls before SceneEnter or after SceneExit are ignored.
        if (_isSceneEntered == false) { return; }
        OnSceneStay();
    }
    public void SceneExit(string nextSceneName)
    {
        if (_isSceneExited) { return; }

        _isSceneEntered = false;
        _isSceneExited = true;

        OnSceneExit(nextSceneName);
    }

    public bool isSceneEntered
    {
        get
        {
            return _isSceneEntered;
        }
    }
    public bool isSceneExited
    {
        get
        {
            return _isSceneExited;
        }
    }
}
