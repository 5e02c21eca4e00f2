/*
 * Base for field tools. Every input hook is an empty virtual method, so subclasses override only
 * the events they handle. can_drag defaults to true and target_object to null. field chooses
 * between the play-mode field and the editor field according to EditorApplication.isPlaying.
 */
using UnityEngine;
using System.Collections;
public class BaseTool {
    public bool isNeedMove;
    public string name;
    public virtual void process_click (int x, int y) {

    }
    public virtual void process_click (float x, float y) {

    }
    public virtual bool can_drag { get { return true; } }
    public virtual void process_mouse_down(float x,float y) {
        
    }
    public virtual void process_mouse_up(float x, float y) {
        
    }
    public virtual void process_right_click (int x, int y) {
        
    }
    public virtual void process_move(int x, int y) {
        
    }
    public virtual void process_float_move(float x, float y) {
        
    }
    public virtual void init(Baseclass sub_tool, Hashtable prms = null) {
        

    }
    public virtual void process_destroy() {
        
    }
    public virtual void update() {
        
    }
    public virtual void process_ctrl_left_mouse_down(float x, float y) {

    }
    public virtual void process_left_mouse_up(float x, float y) {

    }
    public virtual void process_ctrl_hold() {

    }
    public virtual void process_mouse_under_gui() {

    }
    public virtual void force_move(int x, int y) {

    }
    /// <summary>
    /// Config.field is used while the game is playing and EditorConfig.field otherwise; subclasses
    /// reach the board through this property.
    /// </summary>
    protected virtual Field field {
        get { return EditorApplication.isPlaying ? Config.field : EditorConfig.field; }
    }
    /// <summary>
    /// Same field under a second name.
    /// </summary>
    protected Field _field { get { return field; } }
    public virtual void process_zoom() {

    }
    public virtual ObjectBase target_object {
        get { return null; }
    }
}
