/// <summary>
/// Raises a loot building's available loot and capacity by value percent while active and reverses
/// this when it expires. With value 20, loot 100 becomes 120 and the attack manager's total rises
/// by 20; at expiry, dividing by 1.2 restores 100 and the total falls by the same 20. Both steps
/// refresh the attack panel and add or remove the building buff.
/// </summary>
public class SkillEffectConcentration : SkillEffectBase<SkillEffectConcentration> {
    public SkillEffectConcentration(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectConcentration() : base() { }
    public override void process_instant_effect(ObjectBase obj) {
        LootBuilding building = obj as LootBuilding;
        MaterialsManager.add_building_buff(obj);
        MonoSingleton<AttackManager>.Instance.avaliable_loot += building.avaliable_loot * (1 + value / 100) - building.avaliable_loot;
        Config.gui_manager.attack_player_panel.refresh();
        building.avaliable_loot *= 1 + value / 100;
        building.current_capacity *= 1 + value / 100;
    }

    public override void tick(ObjectBase obj) {
        _timer += Config.EFFECT_UPDATE_INTERVAL;
        if (_timer >= duration) {
            obj.remove_effect(this);
            MaterialsManager.remove_building_buff(obj);
            LootBuilding building = obj as LootBuilding;
            MonoSingleton<AttackManager>.Instance.avaliable_loot -= building.avaliable_loot - building.avaliable_loot / (1 + value / 100);
            Config.gui_manager.attack_player_panel.refresh();
            building.avaliable_loot /= 1 + value / 100;
            building.current_capacity /= 1 + value / 100;
        }
    }
}
