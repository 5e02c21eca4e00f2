/*
 * Builds the Russian string table. The constructor creates a new lang_list dictionary and a new ru
 * Hashtable, adds one display string per lookup key, and registers ru in lang_list under "ru" only
 * as its last statement. Hashtable.Add and Dictionary.Add both throw ArgumentException when a key
 * is already present. Every key below must therefore be unique, and a single repeated key stops
 * the constructor before any "ru" entry exists. Many values carry their own conventions: numbered
 * {n} slots, bracketed markup tags, escape sequences, and leading or trailing spaces. Edits to the
 * text must keep all of these intact.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public sealed partial class Languages
{
    /// <summary>
    /// All work happens here, eagerly. Every string is inserted before the constructor returns, so
    /// later access to the table only reads it. Each call assigns new objects to the lang_list and
    /// ru fields and drops whatever those fields held before. Because lang_list.Add("ru", ru) is
    /// the final statement, lang_list ends up with no entry at all if any Add above it throws.
    /// </summary>
    public Languages()
    {
        // RUSSIAN
        lang_list = new Dictionary<string, Hashtable>();

        // Hashtable is non-generic. Keys and values are stored as object, so a reader gets an
        // object back and has to cast it to string. Its indexer returns null for a key that was
        // never added instead of throwing. The default comparison uses the key string's own Equals
        // and GetHashCode, so keys are case-sensitive and must match character for character.
        ru = new Hashtable();
        // The value is the language's own name written in Russian. It is an ordinary entry and
        // obeys the same uniqueness rule as every other key in this table.
        ru.Add ("language", "Русский");
		ru.Add ("game_name", "Звездная битва в 3D");
        // The keys "alert" and "error" are distinct from "alert_title" and "error_title", which
        // are added near the end of the constructor with the same words. Hashtable rejects only
        // repeated keys, never repeated values, so both pairs coexist.
        ru.Add ("alert", "Внимание");
        ru.Add ("error", "Ошибка");
        ru.Add ("back", "Назад");
        
        // The settings_ prefix is a naming convention only. Hashtable has no notion of groups, so
        // the prefix scopes nothing and each key still has to be unique across the whole table.
        ru.Add ("settings_dialog_title", "Свойства");
        ru.Add ("settings_lang_label", "Язык");
        ru.Add ("settings_graphics_label", "Качество");
        // The three quality labels are inserted in low, medium, high order. A Hashtable does not
        // preserve insertion order when enumerated, so any order on screen has to come from which
        // keys are requested, not from this sequence.
        ru.Add ("settings_graphics_fast", "Низкое");
        ru.Add ("settings_graphics_medium", "Среднее");
        ru.Add ("settings_graphics_best", "Высокое");
        
        // The shown and hidden damage states are two separate keys with full sentences, not one
        // template with a slot. Each wording can be changed without affecting the other.
        ru.Add("settings_dmg_not_showing", "Урон не отображается");
        ru.Add("settings_dmg_showing", "Урон отображается");
        ru.Add("settings_dmg_tooltip", "Отображение урона");

        ru.Add ("settings_dialog_volume_sound", "Громкость звуков");
        ru.Add ("settings_dialog_volume_music", "Громкость музыки");
        
        ru.Add ("settings_dialog_color", "Выбрать цвет");
        ru.Add ("color_dialog_title", "Выберите цвет");
        // The save button here and change_name_dialog_save further down hold the same word under
        // different keys. Repeated values are allowed, and each key can be reworded on its own.
        ru.Add ("color_dialog_save_btn", "Сохранить");
        ru.Add ("color_dialog_old_val", "Прежний");
        ru.Add ("color_dialog_new_val", "Новый");

        ru.Add ("change_name_dialog_title", "Сменить имя");
        ru.Add ("change_name_dialog_save", "Сохранить");
        // The field name in this message is wrapped in single quotes. A C# regular string literal
        // needs no escape for those, unlike the straight double quotes that other entries write as
        // \".
        ru.Add ("change_name_dialog_empty_name", "Заполните поле 'Имя'");
        ru.Add ("change_name_dialog_error_name", "Вы не можете использовать это имя");
        ru.Add ("change_name_dialog_warning", "Внимание, эта возможность будет у вас лишь единожды");
        ru.Add("change_nickname", "Сменить ник");
       
        // levelup_dialog_title and levelup_dialog_text hold the same phrase in different letter
        // case. They are separate stored values, so changing one leaves the other as it is.
        ru.Add ("levelup_dialog_title", "Новый уровень!");
        ru.Add ("levelup_dialog_text", "НОВЫЙ УРОВЕНЬ!");

        ru.Add ("quest_dialog_start", "Начать");
        ru.Add ("quest_dialog_reward", "Награда:");
        ru.Add ("quest_dialog_new_quest", "НОВОЕ ЗАДАНИЕ!");

        // InfoDialog
        ru.Add ("unit_info_dialog_armor_hint", "Поглощения урона {0}%");
        ru.Add ("unit_info_dialog_attack", "Урон:");
        ru.Add ("unit_info_dialog_attack_healer", "Лечение:");
        ru.Add ("unit_info_dialog_deffence", "Защита:");
        ru.Add ("unit_info_dialog_hitpoints", "Здоровье:");
        ru.Add ("unit_info_dialog_cost", "Цена:");
        ru.Add ("unit_info_dialog_skills_hint", "Нажмите на иконку, чтобы узнать подробнее");
        // The bracketed six-hex-digit tag just before {0} is markup stored inside the value. The
        // Hashtable treats it as ordinary characters. Any edit that alters the brackets or digits
        // changes what the text renderer receives, so translations must copy the tag exactly.
        ru.Add ("unit_info_dialog_upgrade_time", "Время улучшения: [00f0ff]{0}");
        ru.Add ("unit_info_dialog_exp", "Опыт:");
        ru.Add ("unit_info_dialog_attributes", "Характеристики");
        ru.Add ("unit_info_dialog_primary_target", "Приоритетная цель:");
        ru.Add ("unit_info_dialog_primary_target_any", "Любая");
        ru.Add ("unit_info_dialog_primary_target_resources", "Ресурсы");
        ru.Add ("unit_info_dialog_primary_target_turret", "Турели");
        ru.Add ("unit_info_dialog_primary_target_unit", "Войска");
        ru.Add ("unit_info_dialog_primary_target_wall", "Стены");
        ru.Add ("unit_info_dialog_speed", "Скорость движения:");
		ru.Add ("unit_info_dialog_attack_rate", "Скорость атаки:");
        ru.Add ("unit_info_dialog_attack_range", "Дальность атаки:");
        ru.Add ("unit_info_dialog_attack_rate_healer", "Скорость лечения:");
        ru.Add ("unit_info_dialog_attack_range_healer", "Дальность лечения:");
        ru.Add ("unit_info_dialog_size", "Занимает места:");
        ru.Add ("unit_info_dialog_attack_type", "Тип урона:");
        ru.Add ("unit_info_dialog_attack_type_single", "Одиночный");
        ru.Add ("unit_info_dialog_attack_type_aoe", "По площади");
        // The number slot comes first and the unit phrase after it. Composite-format slots are
        // matched by index, not by position, so a rewording may move {0} anywhere in the sentence
        // without changing the caller's arguments.
        ru.Add ("unit_info_dialog_attack_per_second", "{0} атак в секунду");
        // The value is just a slot followed by one space. That trailing space is part of the
        // stored string and comes back with every lookup, so removing it changes the returned
        // text.
        ru.Add ("unit_info_dialog_range_tiles", "{0} ");
		ru.Add ("unit_info_dialog_title_upgrade", "Улучшить до {0} уровня");
		ru.Add ("unit_info_dialog_time", "Время подготовки:");
		ru.Add ("unit_info_dialog_primary_target_mul", "(урон х{0})");
        // Calls written as ru.Add(...) with no space before the parenthesis behave exactly like
        // ru.Add (...). The spacing is cosmetic and has no effect on the call.
        ru.Add("unit_info_dialog_detonation_radius", "Радиус уничтожения:");
        ru.Add("unit_info_dialog_healing_distance", "Дистанция лечения:");
        ru.Add("unit_info_dialog_healing_rate", "Скорость лечения:");
        ru.Add("unit_info_dialog_upg_level", "Прогресс:");

        // WinDialog
        ru.Add ("win_dialog_title_win", "Победа");
        ru.Add ("win_dialog_title_lose", "Поражение");
        // The value mixes a Latin abbreviation with Cyrillic text. Only keys have constraints
        // here, so mixed-script values are fine.
        ru.Add ("win_dialog_total_elo", "PvP рейтинг:");
        ru.Add ("win_dialog_total_resources", "Добыча:");
        ru.Add("win_dialog_ok", "Назад на базу");
        ru.Add("win_dialog_units_used", "Использовано:");
        ru.Add("win_dialog_possible_units_used", "Возможные потери:");

        // BuildinfDialog
        ru.Add ("building_info_dialog_cost", "Стоимость:");
        ru.Add ("building_info_dialog_building_time", "Время постройки:");
        ru.Add ("building_info_dialog_upgrade_time", "Время улучшения:");
        ru.Add ("building_info_dialog_description_label", "Описание здания:");
        ru.Add ("building_info_dialog_unlocked_label", "Открытые здания:");
        ru.Add ("building_info_dialog_hq_require", "Необходим {0} уровень штаба для улучшения.");
        // This value ends with {0}, a space and a slash, with nothing after the slash. After
        // formatting, the returned text still ends in that slash.
        ru.Add ("building_info_dialog_res_max", "Вместимость: {0} /");
        ru.Add ("building_info_dialog_res_perhour", "Добыча в час:");
        // The storage key carries a {0} slot followed by a slash. Its storage_upgrade partner is
        // the bare label with no slot. String.Format ignores surplus arguments, so passing a
        // number to the second one leaves its text unchanged.
        ru.Add ("building_info_dialog_storage", "Вместимоcть: {0} /");
        ru.Add ("building_info_dialog_storage_upgrade", "Вместимоcть:");
        // The regular-army and garrison entries share the "{0} /" ending pattern. Each holds one
        // slot, and the caller supplies only the number before the slash.
        ru.Add ("building_info_dialog_army", "Регулярные войска: {0} /");
        ru.Add("building_info_dialog_army_defence", "Гарнизон: {0} /");
        ru.Add ("building_info_dialog_camp", "Все отряды:");
        ru.Add ("building_info_dialog_barrack", "Вы откроете:");
        ru.Add ("building_info_dialog_train_hint", "Держите иконку нажатой, чтобы подготовить много юнитов сразу");
        // The bracket tag at the very start is stored as the first characters of the value. Keep
        // it ahead of the sentence in any edit so that the markup still covers the whole hint.
        ru.Add ("building_info_dialog_train_hint_full", "[ff0000]Военные базы переполнены, постройте новые военные базы или улучшите имеющиеся");
        ru.Add ("building_info_dialog_stash", "Спасено Эссенции:");
        // Two slots are joined by a slash with no spaces. Formatted with 15 and 20, the text reads
        // 15/20 after the label. Both arguments are needed, because composite formatting throws
        // FormatException when a slot index has no matching argument.
        ru.Add ("building_info_dialog_train_total", "Полная вместимость: {0}/{1}");
        // The capacity label ending in "{0} /" and its upgrade partner ending in a plain space
        // form a pair. The space after the colon in the second value is stored and returned with
        // it.
        ru.Add ("building_info_dialog_hall_capcity", "Вместимость: {0} /");
        ru.Add ("building_info_dialog_hall_upgrade", "Вместимость: ");
        // The charge count uses the same "{0} /" ending. The charge-cost label after it has no
        // slot at all.
        ru.Add ("building_info_dialog_charges_number", "Количество зарядов: {0} /");
        ru.Add ("building_info_dialog_charge_cost", "Цена заряда:");

        // BulidingCreateDialog
        ru.Add ("building_hg_new_item", "Новый");
        ru.Add ("building_info_hint", "Подсказка по строительству");
        // The value starts with a space, has {0} before the level word and {1} after it. Formatted
        // with a building name and 3, it gives the leading space, the name, the level word, then
        // 3.
        ru.Add ("building_info_title", " {0} уровень {1}");
        // {1} is written before {0}. Slots are filled by index, so with arguments ("A", "B") the
        // text shows B first and A second. A translation may reorder slots like this, but the
        // order in which the caller passes arguments stays fixed.
        ru.Add ("building_info_level_factory_req", "Требуется {1} {0} уровня");

        // Upgrade HQ
        ru.Add ("upgrade_hq_warning", "Улучшив штаб, вы потеряете возможность бесплатно ускорять производство войск.");

        // NoMoneyDialog
        ru.Add ("no_money_dialog_title", "Недостаточно Эссенции");
        // The inserted amount sits between two bracket tags, and the sentence continues after the
        // second tag. When rewording, keep the slot between the two tags so the amount stays in
        // its own marked span.
        ru.Add ("no_money_dialog_text", "Не хватает [e25be1]{0}[ffffff] Эссенции, желаете докупить?");
        ru.Add ("no_money_dialog_error_text", "Данное действие требует больше Эссенции, чем максимально возможно собрать в данный момент! Постройте дополнительные хранилища или улучшите существующие.");

        // Shop
        ru.Add ("shop_dialog_title", "Магазин");
        ru.Add ("shop_dialog_decorations", "Украшения");
        ru.Add("shop_dialog_defence", "Защита");
        ru.Add ("shop_dialog_resource", "Экономика");
        ru.Add ("shop_dialog_premium", "Ресурсы");
        ru.Add ("shop_dialog_sheild", "Щит");
        ru.Add ("shop_dialog_army", "Армия");
        ru.Add ("shop_dialog_relics", "Реликвии");
        // \n in this regular string literal is stored as a newline character, which splits the
        // tooltip into two lines. The curly typographic quotes around {1} are ordinary characters
        // and need no escape, unlike a straight double quote.
        ru.Add("shop_donation_reward_tooltip", "При покупке этого товара\nвы получите {0} реликвий “{1}”");
        // The discount percentage is fixed text, and only the remaining time is a slot. Changing
        // the discount means editing this string by hand.
        ru.Add("shop_ny_action_text", "Скидка 30%!!! Акция закончится через {0}");

        // NoGoldDialog
        ru.Add ("no_gold_dialog_title", "Недостаточно Спайса");
        ru.Add ("no_gold_dialog_text", "У вас недостаточно Спайса для выполнения этой операции.");
        ru.Add ("no_gold_dialog_text_speedup", "Использовать весь имеющийся у вас Спайс и пропустить");
        ru.Add ("no_gold_dialog_buy", "В магазин");

        // InventoryDialog
        ru.Add ("inventory_dialog_title", "Инвентарь");
        ru.Add ("inventory_dialog_buy_slots", "Расширить");
        ru.Add ("inventory_dialog_remove_item", "Уничтожить");
        ru.Add ("scroll_info_dialog_use", "Использовать");
        ru.Add ("scroll_info_dialog_buy", "Купить ещё");

        // UnitsResearch
        ru.Add ("units_research_dialog_title", "Выберите юнит:");
        ru.Add ("units_research_dialog_description", "При улучшении юнита повышается его урон, защита, количество жизней и цена. Высокоуровневые юниты могут использовать разнообразные навыки.");

        // Buy Shield Dialog
        ru.Add ("buy_shield_dialog_title", "Купить щит?");
        
        // Quests Dialog
        ru.Add ("quests_list_dialog_title", "Достижения");
        ru.Add ("quests_list_dialog_completed", "Выполнено:");
        ru.Add("quests_list_dialog_achivments_in_game_center", "Достижения и в Game Center");

        // Challenge friend
        ru.Add("quests_list_dialog_challenge_friends", "Сыграть с друзьями");
        
        // General
        ru.Add ("user_workers", "Рабочий");
        ru.Add ("user_shield", "Щит");
        ru.Add ("user_no_shield", "Нет щита");
        ru.Add ("quest_item_completed", "Завершено");
        ru.Add ("quest_item_reward", "Награда:");
        ru.Add ("quest_item_get_reward", "Получить");
        ru.Add ("quest_branch_new", "Новый");
        ru.Add ("quest_branch_done", "Выполнен");
        // level, player_level and short_level are three separate forms of one word: bare, with a
        // {0} slot in front, and abbreviated. Each is found by its own key, and none is derived
        // from another.
        ru.Add ("level", "уровень");
        ru.Add ("player_level", "{0} уровень");
        ru.Add ("short_level", "ур.");
        ru.Add ("ok", "ОК");
        ru.Add ("cancel", "Отмена");
        ru.Add ("yes", "Да");
        ru.Add ("no", "Нет");
        ru.Add ("attack_to_close", "Нельзя выставить войска в эту точку");
        
        // Altar upgrade hint
        ru.Add ("altar_dialog_hero_upgrade", "Юнит будет доступен на уровне здания {0} ");
        // Altar
        ru.Add("altar_dialog_hero_speed_button", "Ускорить за {0}");

        // Hero train dialog
        ru.Add ("hero_dialog_time_resting", "Время до восстановления\n{0}");
        ru.Add ("hero_dialog_bought", "Готов к битве!");
        ru.Add("hero_dialog_tooltip_lvl", "Уровень");
        ru.Add("hero_dialog_tooltip_powerup", "Сила древних");

        // Hero
        ru.Add ("hero_dialog_title", "Герои");
        ru.Add ("hero_dialog_defence", "В защите");
        ru.Add ("hero_dialog_new_hero", "Новый герой!");
        ru.Add ("hero_dialog_soon", "Встречайте в игре!\nСовсем скоро!");

        // Hero speed up
        ru.Add("hero_speedup_dialog_title", "Ускорить лечение");
        // The space before the question mark is stored exactly as written, as is every other
        // character in the value.
        ru.Add("hero_speedup_dialog_description", "Вы хотите ускорить лечение вашего Героя ?");

        // Hero Powerup
        ru.Add("hero_dialog_powerup", "Сила Древних");

        // Hero levelUp
        ru.Add ("hero_dialog_levelup", "Новый уровень!");
        // {0} is the subject and {1} the level number. Formatted with a hero name and 5, the
        // phrase names the hero first and 5 last.
        ru.Add ("hero_dialog_levelup_title", "{0} достиг уровня {1}");
        ru.Add ("hero_dialog_levelup_accept", "Герой имеет достаточно опыта для перехода на следующий уровень. Подтвердите переход, чтобы развиваться дальше.");
        // [-] right after the slot marks the end of the span opened by the bracket tag just before
        // it, so only the inserted level falls inside that span. Moving [-] changes how much of
        // the sentence the tag covers.
        ru.Add ("hero_dialog_levelup_accept_no_hq_level", "Герой имеет достаточно опыта для перехода на следующий уровень, но для этого требуется [00ff00]{0}[-] уровень штаба.");
        ru.Add ("hero_dialog_progress", "Опыт");
        ru.Add ("hero_rank", "Легионер");
        // Several hero powerup values start with a space. That leading space is stored in the
        // value and returned with every lookup.
        ru.Add ("hero_dialog_powerup_tip", " В случае неудачи вы потеряете только реликвию.");
        ru.Add ("hero_dialog_powerup_tip_max", "МАКСИМУМ !");
        ru.Add ("hero_dialog_powerup_title", " АКТИВАЦИЯ СИЛЫ ДРЕВНИХ");
        ru.Add ("hero_dialog_powerup_luck", " Удача!");
        ru.Add ("hero_dialog_powerup_unluck", " Неудача!");
        ru.Add ("hero_dialog_powerup_noheroes", " У вас нету героя для прокачки!");
        ru.Add ("hero_dialog_powerup_currentpower", "Сила Древних");
		// The \n puts the level line under the title. With 4 as the argument, the second line ends
		// in 4.
		ru.Add ("hero_dialog_powerup_power", "Сила Древних\nУровень {0}");
        // The required amount is wrapped between an opening bracket tag and [-]. The rest of the
        // sentence lies outside that span.
        ru.Add ("hero_dialog_powerup_item_text", "Для следующего уровня требуется еще [00FF00]{0}[-] Силы древних");
        // There are two slots. {0} is followed by a letter inside the tagged span, and {1} is
        // followed by the currency word. Formatted with 3 and 90, the count 3 sits inside the span
        // and 90 appears before the currency word. Both arguments are required.
        ru.Add ("hero_dlg_powerup_noscroll_text", "У вас не хватает реликвии Силы Древних. Желаете приобрести [00FF00]{0}x[-] за {1} спайса?");
        ru.Add ("hero_dlg_powerup_noscroll_title", "Купить Силу Древних");
        
        // BuildingShop
        ru.Add ("bld_shop_dialog_title", "Магазин");
        ru.Add ("bld_on_field_upgrade_hall", "Чтобы улучшить, улучшите Штаб до уровня {0}");
        ru.Add ("bld_shop_dialog_upgrade_hall", "Чтобы построить ещё, улучшите Штаб до уровня {0}");
        ru.Add ("bld_shop_dialog_upgrade_hall_first", "Чтобы построить, улучшите Штаб до уровня {0}");
        ru.Add ("bld_shop_dialog_max_count", "Максимум");
        ru.Add ("bld_shop_coming_soon", "Скоро!");
		

        // Units dialog
        ru.Add ("bld_units_shop_time", "Время:");
        ru.Add ("bld_units_shop_finish_now", "Завершить:");
        // The title has two slots joined by a slash. Both arguments must be supplied for
        // formatting to succeed.
        ru.Add ("bld_units_shop_title", "Подготовка {0}/{1}");

        // HUD buttons
        ru.Add ("hud_btn_attack", "Атака");
        ru.Add ("hud_btn_inventory", "Инвентарь");
        ru.Add ("hud_btn_shop", "Магазин");
        ru.Add ("hud_btn_end_battle", "Конец битвы");
        ru.Add ("hud_btn_return_home", "Вернуться на свою базу");
        ru.Add ("hud_btn_next_user", "Далее");
        ru.Add ("hud_btn_training", "Начать тренировку");
        ru.Add ("hud_btn_end_deploy", "Сохранить и выйти");
        ru.Add ("hud_btn_revert_deploy", "Отозвать всех");
        // Two slots joined by a slash are followed by a word. The count pair and the word stay in
        // this order unless a translation reorders them by index.
        ru.Add ("hud_deploy_count", "{0}/{1} Размещено");
        
		// HUD invite
		ru.Add ("hud_invite", "Добавить");
		// The revert_all_ keys sit under the invite heading. The tab indentation on these lines is
		// source formatting only and does not reach the stored values.
		ru.Add ("revert_all_noone_in_defence", "Нет юнитов в защите.");
		ru.Add ("revert_all_confirm_text", "Вы действительно хотите отозвать охрану?");
		ru.Add ("revert_all_confirm_title", "Отозвать всех");

        // HUD timers
        // Под время просмотра действий противника
        ru.Add ("hud_view_time", "Битва начнется через:");
        // Под время PvP битвы
        ru.Add ("hud_attack_time", "Битва завершится через:");

        // Object Menu
        // Здания
        ru.Add ("object_menu_btn_charge", "Зарядить");
        ru.Add ("object_menu_btn_info", "Информация");
        ru.Add ("object_menu_btn_collect", "Собрать");
        ru.Add ("object_menu_btn_upgrade", "Улучшить");
        ru.Add ("object_menu_btn_finish_build", "Завершить");
        ru.Add ("object_menu_btn_train", "Подготовить");
        ru.Add ("object_menu_btn_research", "Изучить");
        ru.Add ("object_menu_btn_deploy", "Разместить");
        ru.Add ("object_menu_btn_remove", "Убрать");
        ru.Add ("object_menu_btn_cancel", "Отмена");
        ru.Add("object_menu_btn_clan", "Клан");
        ru.Add("object_menu_btn_call_help", "Запросить подмогу");
        ru.Add("object_menu_btn_call_help_waiting", "Ожидание");        
        // object_menu_btn_boost and object_menu_btn_boost_barracks hold the same word under
        // separate keys, so either can be reworded without touching the other.
        ru.Add("object_menu_btn_boost", "Ускорить");
        ru.Add("object_menu_btn_boost_barracks", "Ускорить");
        ru.Add("object_menu_btn_train_hero", "Герои");
        ru.Add("object_menu_btn_heal_hero", "Вылечить Героя");
        ru.Add("object_menu_btn_charge_full", "Зарядить полностью");
		ru.Add("object_menu_btn_use_item", "Использовать");

        // HUD max resources
        ru.Add ("hud_max_resource", "Максимум: ");
        ru.Add ("hud_enemy_money", "Возможная добыча:");

        // Standard units
        ru.Add ("hours_short", "ч");
        ru.Add ("minutes_short", "м");
        ru.Add ("seconds_short", "c");
		ru.Add ("seconds_medium", "{0} сек.");
        ru.Add ("days_short", "д");

        // {0} comes before a comma, and {1} follows a bracket tag. Formatted with a name and a
        // rank title, the title ends up after the tag. Both slots are required.
        ru.Add ("player_name_rang_format", "{0}, [FFDD00]{1}");
        
        // Ranks public enum E_Rank
        ru.Add ("rang_1_human", "Курсант");
        ru.Add ("rang_2_human", "Рядовой");
        ru.Add ("rang_3_human", "Капрал");
        ru.Add ("rang_4_human", "Сержант");
        ru.Add ("rang_5_human", "Старшина");
        ru.Add ("rang_6_human", "Лейтенант");
        ru.Add ("rang_7_human", "Капитан");
        ru.Add ("rang_8_human", "Майор");
        ru.Add ("rang_9_human", "Подполковник");
        ru.Add ("rang_10_human", "Полковник");
        ru.Add ("rang_11_human", "Генерал");
        ru.Add ("rang_12_human", "Маршал");
        ru.Add ("rang_13_human", "Фельдмаршал");
        ru.Add ("rang_14_human", "Стратег");
        ru.Add ("rang_15_human", "Адмирал");
        ru.Add ("rang_16_human", "Полководец");
        ru.Add ("rang_17_human", "Командарм");
        ru.Add ("rang_18_human", "Центурион");

        // Attack User dlg
        ru.Add ("attack_dialog_buildings_label", "Нанесённый урон:");
        ru.Add ("attack_dialog_money_label", "Добыто Эссенции:");
        ru.Add ("attack_dialog_pvp_rating", "Рейтинг PvP:");
        ru.Add ("attack_dialog_units_label", "Юнитов убито:");
        ru.Add("attack_dialog_defeat", "Поражение");
        ru.Add("attack_dialog_victory", "Победа");

        // Attack list
        ru.Add ("attack_dialog_title", "Лог атак");
        // The single slot follows a label word. Whatever string the caller formats in is shown
        // after it with one space between.
        ru.Add ("attack_list_time_ago", "Время {0}");
        ru.Add ("attack_list_win", "Победа");
        ru.Add ("attack_list_lost", "Поражение");
        ru.Add ("attack_list_revenge", "Отомстить");
        ru.Add ("attack_list_replay", "Посмотреть");
        
        // training_dialog_title sits among the attack_list_ entries. Its position in the source
        // has no effect on lookup.
        ru.Add ("training_dialog_title", "Тренировки");
        ru.Add ("attack_list_flag_attack", "Атака");
        ru.Add ("attack_list_flag_defence", "Защита");
        ru.Add ("attack_list_answer", "Ответить");
        ru.Add ("attack_list_repeat", "Повторить");
        ru.Add ("attack_list_share", "В чат");

        ru.Add ("attack_revenged", "Вы уже отомстили");
        // The replay sharing messages are a success and failure pair with different keys. Neither
        // contains a slot.
        ru.Add ("replay_share_success", "Вы отправили запись боя в чат вашего клана.");
        ru.Add ("replay_share_fail", "Вступите в клан прежде чем делиться повторами боёв!");

        // Alerts
        ru.Add ("attack_alert_finish_battle_title", "Завершить бой?");
        ru.Add ("attack_alert_finish_battle_text", "Вы действительно хотите завершить бой?");

        ru.Add ("attack_alert_enemy_not_found", "Противник для атаки не обнаружен");
        ru.Add ("remove_item_alert_title", "Уничтожить");
        // The name to destroy is formatted into the middle of the question, and the question mark
        // follows the slot directly.
        ru.Add ("remove_item_alert_text", "Вы действительно хотите уничтожить {0}?");

        // Def log
        ru.Add ("defence_dialog_title", "Лог защиты");

        // attack_clan_unit_title stands alone between the defence and clan headings. It is an
        // ordinary key.
        ru.Add ("attack_clan_unit_title", "Клановые войска");

        // Clan Dialog
        // Tabs
        ru.Add ("clan_dialog_title", "Кланы");
        ru.Add ("clan_dialog_tab_create", "Создать клан");
        ru.Add ("clan_dialog_tab_info", "Мой клан");
        ru.Add ("clan_dialog_tab_search", "Поиск клана");

        // Create clan panel
        ru.Add ("clan_create_panel_name", "Имя клана:");
        ru.Add ("clan_create_panel_name_hint", "Имя клана нельзя будет сменить в будущем!");
        ru.Add ("clan_create_symbol", "Символ:");
        ru.Add ("clan_create_symbol_select", "Выбрать");
        ru.Add ("clan_create_description", "Описание:");
        ru.Add ("clan_create_type", "Тип клана:");
        ru.Add ("clan_create_type_desc", "Минимальный рейтинг для вступления:");
        // clan_info_points is added among the create-panel entries even though it uses the
        // clan_info_ prefix. Lookups are unaffected by where an entry is placed.
        ru.Add("clan_info_points", "Общий рейтинг:");
        
        // Info clan panel
        ru.Add ("clan_info_members", "Участников: [00f0ff]{0}");
        ru.Add ("clan_info_type", "Тип клана:");
        ru.Add ("clan_info_min_rank", "Условия вступления:");
        ru.Add ("clan_user_troops_sended", "Войск отправлено");
        ru.Add ("clan_user_troops_recieved", "Войск получено");

        // Members
        ru.Add ("clan_member", "");
        ru.Add ("clan_officer", "Офицер");
        ru.Add ("clan_master", "Лидер");

        // The clan action labels are single words or short phrases, one key per action. Repeated
        // words across keys are allowed.
        ru.Add ("clan_leave", "Выйти");
        ru.Add ("clan_join", "Вступить");
        ru.Add ("clan_request", "Заявка");
        ru.Add ("clan_go_to_user", "Перейти на базу");
        ru.Add ("send_gift_to_user", "Отправить подарок");
        ru.Add ("clan_remove_user", "Исключить");
        ru.Add ("clan_set_officer_user", "Повысить");
        ru.Add ("clan_set_leader", "Сделать лидером");
        ru.Add ("clan_reset_officer_user", "Понизить");
        ru.Add ("clan_leave_officer", "Покинуть должность");
        ru.Add ("clan_edit", "Редактировать");
        ru.Add ("clan_invite", "Пригласить");
        ru.Add ("clan_dissolution", "Распустить");
        ru.Add ("clan", "Клан");
        
        // Search panel
        ru.Add ("clan_dialog_error_name", "Название клана не может быть короче 3 и длинее 32 символов и может содержать только буквы и цифры!");
        ru.Add ("clan_dialog_button_search", "Поиск");
        ru.Add ("clan_dialog_input_search", "Введите название клана");
        ru.Add("clan_dialog_error_name_exists", "Клан с таким именем уже существует!");
        ru.Add ("clan_rating_insufficiently", "У вас недостаточно рейтинга для вступления в этот клан");
        ru.Add ("clan_dialog_save", "Сохранить");

        // Alerts
        ru.Add ("clan_alert_dissolution_title", "Распустить клан?");
        ru.Add ("clan_alert_dissolution_text", "Вы действительно хотите распустить клан?");
        ru.Add ("clan_alert_leave_title", "Покинуть клан?");
        ru.Add ("clan_alert_leave_text", "Вы действительно хотите покинуть клан?");
        ru.Add ("clan_notify_send_request", "Вы отправили заявку лидеру клана");
        ru.Add ("clan_notify_invite_request", "Вы отправили приглашение игроку");
        ru.Add ("clan_max_members", "В клане достигнут предел участников");
        ru.Add ("clan_user_exists", "Вы уже сосотоите в клане");
        ru.Add ("clan_no_with_id", "Клан был распущен.");

        // clan_already_in_clan and user_already_in_clan are distinct keys with related wording.
        // The first speaks about another player, and the second speaks to the reader.
        ru.Add ("clan_already_in_clan", "Игрок уже вступил в другой клан.");
        ru.Add ("user_already_in_clan", "Вы уже состоите в клане");

        // Rating dialog
        ru.Add ("rating_dialog_title", "РЕЙТИНГ");
        ru.Add ("rating_dialog_friends_tab", "Друзья");
        ru.Add ("rating_dialog_players_tab", "Общий");
        ru.Add ("rating_dialog_clans_tab", "Кланы");

        // The three clan type labels are separate keys, one per admission mode, with no slots.
        ru.Add ("clan_type_all", "Любой может вступить");
        ru.Add ("clan_type_rank", "Минимальный рейтинг");
        ru.Add ("clan_type_request", "По заявке");

        // Chat
        ru.Add ("chat_common", "ОБЩИЙ ЧАТ");
        ru.Add ("chat_clan", "ЧАТ КЛАНА");
        ru.Add ("сhat_input_here", "");
        ru.Add ("сhat_error_no_clan", "Вы не можете писать в клановый чат");
        ru.Add ("сhat_no_clan_hall_help_text", "Для участия в кланах постройте Зал Кланов.");
        ru.Add ("сhat_no_clan_help_text", "Вы не состоите в клане");
        ru.Add ("сhat_help_btn_text", "Пожертвовать");
        ru.Add ("сhat_replay_btn_text", "Посмотреть");
        // Two slots are joined by a Latin word with spaces around it. Formatted with two names,
        // the word sits between them. Both arguments are needed.
        ru.Add ("сhat_replay_title", "{0} vs {1}");
        
        // InBox dialog
        ru.Add ("inbox_dialog_title", "Сообщения");
        ru.Add ("inbox_no_messages", "Сообщений нет");
        ru.Add ("inbox_cant_add", "Сегодня вы уже отправляли запрос этому игроку, попробуйте завтра");
        ru.Add("inbox_admin_name", "Администратор");
        
        //////////////// MESSAGES
        ru.Add("inbox_type_request_open_map_text", "Помоги мне улучшить транспорт!");
        ru.Add("inbox_type_request_open_map_button", "Помочь");
        ru.Add("inbox_type_request_open_map_responce_text", "Я помог тебе улучшить транспорт!");
        ru.Add("inbox_type_request_open_map_responce_button", "Принять");

        // The \" sequences are C# source escapes. Only the quote characters are stored, so a clan
        // name formatted into {0} appears wrapped in straight double quotes.
        ru.Add("inbox_type_clan_request_accepted_text", "Вы были приняты в клан \"{0}\".");
		ru.Add("inbox_type_clan_request_accepted_responce_button", "Ок");

        ru.Add("requset_open_map_text", "Мой транспорт не может добраться до следующей базы противника! Помоги мне улучшить его!");

        // request join clan
        ru.Add("inbox_type_request_join_clan_text_leader", "Приглашаю тебя в клан");
        ru.Add("inbox_type_request_join_clan_text_candidate", "Разрешите вступить в ваш клан");
        ru.Add("inbox_type_request_join_clan_button", "Принять");
        ru.Add("inbox_type_request_join_clan_button2", "Отклонить");

        // gift
        ru.Add("inbox_type_gift_accept_button", "Принять");
        ru.Add("inbox_type_gift_accept_text", "Это подарок для тебя!");
        
        //clan buy gold
        ru.Add("inbox_clan_user_bought_gold", "Ваш союзник {0} приобрёл спайс. Получите свою награду");
        
        // Friend list
        ru.Add("friend_list_lock_gifted", "Уже имеет подарок");
        
        // Gift alert
        ru.Add("gift_alert_title_inventory_is_full", "Инвентарь переполнен");
        ru.Add("gift_alert_text_inventory_is_full", "Прежде чем забрать награду, освободите место в инвентаре.");
        ru.Add("gift_alert_title_money_max", "Хранилища переполнены");
        ru.Add("gift_alert_text_money_max", "В хранилищах нет места, заберите награду позже.");

        // Tutorial buttons
        ru.Add ("tutorial_next", "Далее");

        // Tutorial task 1
        ru.Add ("tutorial_war_tast1_before_open_gates", "Андрей, взгляни, мы прибыли!");
        // Each \n becomes a stored newline, so this message occupies three lines.
        ru.Add("tutorial_war_task1_text_fullscreen", "Просыпайся, мы прибыли!\nЧто, глаза ещё слипаются?\nТак ты пошире раскрой.");
        ru.Add ("tutorial_war_task1_text1", "На поверхности планеты обнаружена крупная база Галларов. Мы можем ее атаковать, но велика вероятность поражения.");
        ru.Add ("tutorial_war_task1_text2", "Наташа, мы здесь для того, чтобы уничтожить их. Десантировать войска! Устроим галларский шашлык!");
        ru.Add ("tutorial_war_task1_text4", "Победа! В целом - довольно лёгкая, несмотря на все наши опасения.");
        ru.Add ("tutorial_war_task1_text5", "Андрей, мы потеряли все ресурсы, нужно срочно основать базу и начать добычу Эссенции.");

        // Tutorial task 2 (Defence)
        ru.Add ("tutorial_task1_text1", "По нашим данным, Галлары готовят нападение.  Необходимо установить Турель.");
        // The escaped quotes around the button and turret names put straight double quotes into
        // the stored text.
        ru.Add ("tutorial_task1_text2", "Нажми кнопку \"Магазин\" и выбери \"Пулеметная Турель\".");
        ru.Add ("tutorial_task1_text3", "Расположи Турель ближе к Штабу для эффективной обороны.");
        ru.Add ("tutorial_task1_text4", "Спайс ускорит строительство.");

        // Tutorial task 3 (Attack)
        ru.Add ("tutorial_task2_text1", "Кого ты хочешь напугать Турелью? Нужно выставить в защиту наших парней. Они-то уж точно справятся.");
        ru.Add ("tutorial_task2_text2", "Это режим защиты. Он позволяет выставить охрану. А вот и два выживших Шокера! Направим их охранять Штаб. Для этого нажми на иконку бойца, а потом туда, где хочешь его расположить.");
        ru.Add ("tutorial_task2_text3", "Сохрани позицию войск нажав \"Сохранить и выйти\". Не волнуйся, бойцы не будут мешать строительству зданий. Они смышленные.");

        // Tutorial task 4
        ru.Add ("tutorial_task3_text1", "А вот и Галлары. Сейчас с ними побеседуют наши ребята! Спокойно, защита все сделает сама.");
        ru.Add ("tutorial_task3_text2", "Шах и мат, пришельцы! А вот и подкрепление. Нанесём-ка мы ответный визит соседям.");
        ru.Add ("tutorial_task3_text3", "Это карта планеты, выбери первую миссию и нажми кнопку \"В атаку!\".");
        ru.Add ("tutorial_task3_text4", "Разгромим этих межзвёздных агрессоров! Командор,  нажимай на иконку бойцов и отправляй их в бой!");
        ru.Add("tutorial_task3_text5", "У нас есть раненых солдат, помочь им с помощью реликвии");

        // Tutorial task 5
        ru.Add ("tutorial_task4_text1", "Андрей, обнаружены колоссальные залежи Эссенции и Спайса. Мы точно не ошиблись с местом дислокации. Это та самая планета!");
        ru.Add ("tutorial_task4_text2", "Для такого количества Эссенции необходимо хранилище. Давай построим его здесь.");
        ru.Add ("tutorial_task4_text3", "Хорошо. Экстрактор вмещает мало Эссенции, нужно регулярно переправлять ее в Хранилище.");
        ru.Add ("tutorial_task4_text4", "Нажми на Экстрактор, чтобы переместить эссенцию в Хранилище.");
        ru.Add ("tutorial_task4_text5", "Нам однозначно нужно больше Рабочих. Такими темпами мы построим разве что песочницу.");
        ru.Add("tutorial_task4_text6", "Наймём-ка вот этого парня и сможем строить несколько сооружений одновременно.");
        ru.Add ("tutorial_task4_text7", "У нас не хватает спайса, давайте купим его у торговцев.");

        // Tutorial task 6
        ru.Add ("tutorial_task5_text1", "Наташа, я понимаю, ты от природы домохозяйка, но мы вообще-то на войне. Рабочие - это хорошо, но вряд ли они смогут отбить атаку Галларов своим лопатами. Нужно строить Казармы.");
        ru.Add ("tutorial_task5_text2", "Наши войска состоят из Шокеров, еще и молодняк. Но если подготовить их много, то можем взять противника числом.");
        ru.Add ("tutorial_task5_text3", "Попробуем их в действии. Думаю, 10 бойцов будет достаточно.");
        ru.Add ("tutorial_task5_text4", "Найдена еще одна база Галларов. И как мы их пропустили?");
        ru.Add ("tutorial_task5_text5", "Между прочим, это ты нанимала разведчиков. Очередной прокол. Но вся прелесть в том, что благодаря твоему скудоумию, у нас есть шанс испытать новых бойцов.");
        ru.Add ("tutorial_task5_text6", "Командор, выбери вторую миссию и атакуй врага!");
        ru.Add ("tutorial_task5_text7", "Я обнаружила древнейшую реликвию! Она позволяет лечить Бойцов. Мы должны прямо сейчас использовать эту способность!");
        ru.Add ("tutorial_task5_text8", "Джекпот, Командор! Вот это сражение! И заслуженная награда!");
        ru.Add("tutorial_task5_text9", "Ну что ж, мы не плохо тут обустроились. Но предстоит еще много работы.");
        ru.Add("tutorial_task5_text10", "Командор! Для управления базой необходимо ввести ваше кодовое имя.");
        ru.Add("tutorial_task5_text11", "Командир, я разработала ряд задач по подготовке базы к завоеванию планеты. Пожалуйста, ознакомьтесь с ними. Рекомендую начать развитие со строительства экстракторов.");

        // This explanation is keyed separately from the numbered tutorial steps and can be
        // requested independently of them.
        ru.Add("tutorial_training_attack", "В тренировочном бою вы не сможете собрать эссенцию или изменить свой рейтинг. Однако, ваши войска останутся невредимы.");
        // Tutor Task 7
        ru.Add ("tutorial_task6_text1", "Не плохо! Для начал, база выглядит отлично! А теперь готовимся к бою!");

        // Tutor Task 8
        ru.Add ("tutorial_task7_text1", "Вперед! В бой!");
        
        
        // other
        ru.Add("tutorial_pve3_text1", "Обрати внимание на пушку внизу. Высади войска ближе к ней.");

        ru.Add("tutorial_upgrade_camp_text", "Мы не выдержим существенных атак. Пора расширить нашу базу.");
        
        ru.Add("tutorial_heal_hero_text", "Легионер не умирает в бою, но ему нужно время, чтобы восстановиться.");

		ru.Add("tutorial_lvl_up_hero_text", "Когда герой набирается достаточно опыта, он может повысить свой уровень. Для этого нужно потратить Эссенцию.");

        ru.Add("tutorial_building_on_the_edge_text", "Внимание! Враги могут высаживаться за периметром зоны строительства!");

        ru.Add ("tutorial_pvp_task_text1", "Ну а теперь пожалуй пора попробовать наши войска в серьезном испытании - битве против других коммандоров. Забей Военную Базу до отказа шокерами!");
        ru.Add("tutorial_pvp_task_text2", "Пока ты здесь, на нас не нападут, поэтому лучше возьми войска из защиты и усиль ими свой отряд.");
        ru.Add ("tutorial_pvp_task_text3", "Время атаковать других командоров!");
        ru.Add ("tutorial_pvp_task_text4", "Осторожно, мы включаем щит! Он защищает тебя от других командоров. Но если ты решишь напасть, щит отключится.");

        // Shop elements
        ru.Add ("two_worker", "Второй рабочий");
        ru.Add ("two_worker_desc", "Второй рабочий позволит строить два здания одновременно");
        ru.Add ("three_worker", "Третий рабочий");
        ru.Add ("three_worker_desc", "Третий рабочий позволит строить три здания одновременно");
        ru.Add ("four_worker", "Четвёртый рабочий");
        ru.Add ("four_worker_desc", "Четвёртый рабочий позволит строить четыре здания одновременно");
        ru.Add ("five_worker", "Пятый рабочий");
        ru.Add ("five_worker_desc", "Пятый рабочий позволит строить пять зданий одновременно");
        // The shield offers follow the same name and _desc pairing. Their durations are fixed text
        // inside the values.
        ru.Add ("one_day_shield", "Однодневный щит");
        ru.Add ("one_day_shield_desc", "Этот щит полностью защитит вашу базу от врагов на сутки.");
        ru.Add ("two_day_shield", "Двухдневный щит");
        ru.Add ("two_day_shield_desc", "Этот щит полностью защитит вашу базу от врагов на двое суток.");
        ru.Add ("week_shield", "Недельный щит");
        ru.Add ("week_shield_desc", "Этот щит полностью защитит вашу базу от врагов на неделю.");
        // \n then {0} puts the remaining time on a second line beneath the label.
        ru.Add ("buy_shield_recovery", "Можно повторно активировать через\n{0}");
        // gold_common is the general form, with a {0} slot for the amount in front of the currency
        // word.
        ru.Add ("gold_common", "{0} Спайса");
        ru.Add ("gold_desc", "Спайс - изобретение Древних, легендарное вещество, позволяющее управлять временем");
        // The gold_N values carry their amounts as literal text and do not use gold_common's slot.
        // A lookup by one of these keys always returns its fixed amount.
        ru.Add ("gold_2", "425 Спайса");
        ru.Add ("gold_3", "855 Спайса");
        ru.Add ("gold_4", "2150 Спайса");
        ru.Add ("gold_5", "4400 Спайса");
        ru.Add ("gold_6", "9000 Спайса");
        ru.Add ("gold_7", "13750 Спайса");
        ru.Add ("gold_8", "28000 Спайса");
        ru.Add ("gold_9", "50000 Спайса");
        ru.Add ("gold_10", "110000 Спайса");
		ru.Add ("increase_inventory_size_title", "Расширить инвентарь");
		ru.Add ("increase_inventory_size_pending_title", "Недостаточно места");
		ru.Add ("increase_inventory_size_desc", "Вы действительно хотите расширить свой инвентарь?");
		// increase_inventory_size_desc and its _rewarded variant hold identical text under
		// separate keys, so each can later diverge without affecting the other.
		ru.Add ("increase_inventory_size_desc_rewarded", "Вы действительно хотите расширить свой инвентарь?");
		ru.Add ("increase_inventory_size_pending_desc", "Недостаточно места. Расширить инвентарь?");
		ru.Add ("increase_inventory_size_pending_rewarded_desc", "У вас не хватает места в инвентаре. Вы действительно хотите расширить свой инвентарь?");
		// A letter followed by {0}: formatted with 5, the result is that letter followed by 5.
		ru.Add ("inventory_purchase_with_reward", "X{0}");
        // The 10, 50 and 100 percent offers are _n and _d pairs. The percentage is literal text in
        // both members of each pair and also appears in the key, so the keys and texts have to be
        // kept in step by hand.
        ru.Add ("buy_10perc_resource_n", "10% Эссенции");
        ru.Add ("buy_10perc_resource_d", "Заполнить Эссенцию до 10% от максимума.");
        ru.Add ("buy_50perc_resource_n", "50% Эссенции");
        ru.Add ("buy_50perc_resource_d", "Заполнить Эссенцию до 50% от максимума.");
        ru.Add ("buy_100perc_resource_n", "100% Эссенции");
        ru.Add ("buy_100perc_resource_d", "Заполнить Эссенцию до 100% от максимума.");
        // The amount slot comes before the currency word. The value holds one slot.
        ru.Add("buy_spice_dialog", "Купить {0} Спайса");
        ru.Add ("buy_resource_filled", "Ваши хранилища заполнены");
		ru.Add("item_default_desc", "Описание по умолчанию");

        // Artikles
        //////////// Humans
        // units
        ru.Add ("human_shoker", "Шокер");
        ru.Add ("human_sniper", "Снайпер");
		ru.Add ("human_theif", "Вор");
		ru.Add ("human_healer", "Медик");
		ru.Add ("human_chemist", "Химик");
        ru.Add ("human_damastor", "Дамастор");
        ru.Add ("human_tank", "Танк");
		ru.Add ("human_gunner", "БЧР");
        ru.Add ("human_worker", "Рабочий");
		ru.Add ("human_assassin", "Убийца");
        ru.Add ("human_bomber", "Бомба");
        ru.Add ("human_hero", "Легионер");
        // units upgrade name
        ru.Add ("human_shoker_upgrade", "Шокер");
        ru.Add ("human_sniper_upgrade", "Снайпер");
        ru.Add ("human_healer_upgrade", "Медик");
        ru.Add ("human_tank_upgrade", "Танк");
        ru.Add ("human_damastor_upgrade", "Дамастор");
        ru.Add ("human_chemist_upgrade", "Химик");
        ru.Add ("human_thief_upgrade", "Вор");
        ru.Add ("human_gunner_upgrade", "БЧР");
        ru.Add ("human_assassin_upgrade", "Убийца");
        ru.Add ("human_bomber_upgrade", "Бомба");
        ru.Add ("human_hero_upgrade", "Легионер");
        // units upgrade desc
        ru.Add ("human_shoker_upgrade_desc", "Описание улучшения Шокер");
        ru.Add ("human_sniper_upgrade_desc", "Описание улучшения Снайпер");
        ru.Add ("human_healer_upgrade_desc", "Описание улучшения Медик");
        ru.Add ("human_tank_upgrade_desc", "Описание улучшения Танк");
        ru.Add ("human_damastor_upgrade_desc", "Описание улучшения Дамастор");
        ru.Add ("human_chemist_upgrade_desc", "Описание улучшения Химик");
        ru.Add ("human_thief_upgrade_desc", "Описание улучшения Вор");
        ru.Add ("human_gunner_upgrade_desc", "Описание улучшения БЧР");
        ru.Add ("human_assassin_upgrade_desc", "Описание улучшения Убийцы");
        ru.Add ("human_bomber_upgrade_desc", "Описание улучшения Бомбиста");
        ru.Add ("human_hero_upgrade_desc", "Описание улучшения Герой");
        ///////// GALLARS

        // units
        ru.Add ("gallar_berserker", "Берсерк");
        ru.Add ("gallar_witch", "Ведьма");
        ru.Add ("gallar_servant", "Слуга");
		ru.Add ("gallar_cleric", "Клерик");
        ru.Add ("gallar_oppressor", "Подавитель");
        ru.Add ("gallar_warrior", "Воин");
        ru.Add ("gallar_golem", "Голем");
        ru.Add ("gallar_avatar", "Аватар");
        ru.Add ("gallar_icemage", "Дух льда");
        // units upgrade name
        ru.Add ("gallar_berserker_upgrade", "Берсерк улучшение");
        ru.Add ("gallar_avatar_upgrade", "Аватар улучшение");
		ru.Add ("gallar_servant_upgrade", "Слуга улучшение");
		ru.Add ("gallar_cleric_upgrade", "Клерик улучшение");
		ru.Add ("gallar_witch_upgrade", "Ведьма улучшение");
		ru.Add ("gallar_golem_upgrade", "Голем улучшение");
		ru.Add ("gallar_tankWarrior_upgrade", "Воин улучшение");
		ru.Add ("gallar_oppressor_upgrade", "Подавитель улучшение");
        ru.Add ("gallar_icemage_upgrade", "Описание улучшения Духа льда");
        // units upgrade desc
        ru.Add ("gallar_golem_upgrade_desc", "Описание улучшения Голема");
        ru.Add ("gallar_berserker_upgrade_desc", "Описание улучшения Берсерк");
        ru.Add ("gallar_avatar_upgrade_desc", "Описание улучшения Аватара");
        ru.Add ("gallar_servant_upgrade_desc", "Описание улучшения Слуги");
        ru.Add ("gallar_cleric_upgrade_desc", "Описание улучшения Клерика");
        ru.Add ("gallar_witch_upgrade_desc", "Описание улучшения Ведьмы");
        ru.Add ("gallar_tankWarrior_upgrade_desc", "Описание улучшения Воина");
        ru.Add ("gallar_oppressor_upgrade_desc", "Описание улучшения Угнетателя");
        
        //////// Building humans
        ru.Add("n_human_hq","Штаб");
        ru.Add("d_human_hq", "Основное здание вашей базы. Его улучшение открывает доступ к новым зданиям и защитным сооружениям.");
        
        ru.Add("n_human_extractor", "Экстрактор");
        ru.Add("d_human_extractor", "Экстрактор добывает Эссенцию - основной ресурс, необходимый для производства. Улучшайте его, чтобы увеличить объемы добычи.");

        ru.Add("n_human_storage", "Хранилище");
        ru.Add("d_human_storage", "В хранилище содержится вся ваша Эссенция. Остерегайтесь воров! Улучшайте хранилище, чтобы увеличить его вместимость и стойкость.");

        ru.Add("n_human_cache", "Тайник");
        ru.Add("d_human_cache", "Тайник невидим для врагов и позволяет сохранить Эссенцию при нападении. Улучшите его, чтобы спасти больше Эссенции.");

        ru.Add("n_human_wall", "Стены");
        ru.Add("d_human_wall", "Стены защищают ваши строения от врагов. Старайтесь окружить стенами ключевые точки вашей базы.");

        ru.Add("n_human_gun", "Пулемётная турель");
        ru.Add("d_human_gun", "Пулемёты эффективны для точечной защиты. Улучшайте турели, чтобы усилить их огневую мощь, но будьте осторожны - во время улучшения они неактивны.");

        // The d_ text for this turret describes how it interacts with armor. It is plain text with
        // no numbers or slots.
        ru.Add("n_human_elec_turret", "Скат");
        ru.Add("d_human_elec_turret", "Скат поражает противника электрическими разрядами. Броня соперника увеличивает урон, наносимый Скатом, а не уменьшает его.");

        ru.Add("n_human_annihilator_turret", "Бластерная установка");
        ru.Add("d_human_annihilator_turret", "Установка разработана для уничтожения тяжелых войск. Она прицельно поражает самых мощных бойцов!");

        ru.Add("n_human_proton_generator", "Протонный генератор");
        ru.Add("d_human_proton_generator", "Протонный Генератор одновременно атакует все доступные цели в радиусе досягаемости, поражая врага протонными зарядами. Однако, цели не должны находиться близко друг к другу.");

        ru.Add("n_human_rocket_launcher", "Ракетная турель");
        ru.Add("d_human_rocket_launcher", "Ракетная турель поражает врага по площади, однако имеет слепую зону на близкой дистанции.");

        ru.Add("n_human_artilery", "Артиллерийская вышка");
        // The double spaces inside this description are stored as written.
        ru.Add("d_human_artilery", "Вышка уничтожает  целые группы противника, но имеет небольшую дистанцию атаки. Улучшайте  эти вышки, что бы увеличить их огневую мощь.");

        ru.Add("n_human_plasma", "Плазменная турель");
        // The value ends with a space after the final period, and that space is stored.
        ru.Add("d_human_plasma", "Плазменная турель атакует противника на большом расстоянии. Однако ей требуется время для генерации очередного залпа. ");

        ru.Add("n_human_barraks", "Казармы");
        ru.Add("d_human_barraks", "Казарма позволяет вам нанимать войска. Улучшите казарму, чтобы получить доступ к более совершенным бойцам.");

        ru.Add("n_human_factory", "Завод");
        ru.Add("d_human_factory", "На заводе можно производить технику. Улучшите завод, чтобы получить доступ к высоким технологиям.");

        ru.Add("n_human_lab", "Лаборатория");
        ru.Add("d_human_lab", "В лаборатории ученые трудятся день и ночь, улучшая мощь вооружения и умения бойцов. Улучшайте лабораторию для того, чтобы получить доступ к более совершенным бойцам.");

        ru.Add("n_human_camp", "Военная База");
        ru.Add("d_human_camp", "В военной базе располагаются ваши войска. Стройте больше военных баз и улучшайте их, чтобы создать многочисленную и сильную армию.");

        ru.Add("n_human_clan", "Зал Кланов");
        ru.Add("d_human_clan", "В Зале Кланов располагаются войска, присланные вашим соклановцами. Эти войска будут участвовать в защите вашей базы.");

        ru.Add("n_human_altar", "Элитная казарма");
        ru.Add("d_human_altar", "Элитная казарма позволяет нанимать особых воинов - настоящих героев космической войны.");

        ru.Add("n_human_gauss", "Аннигилятор");
        ru.Add("d_human_gauss", "Аннигилятор - крайне мощное и грозное оружие. Эта суперпушка требует дополнительных средств в эксплуатации.");

        // The name is shortened with an abbreviation and a period. Both are ordinary characters in
        // the value.
        ru.Add("n_human_trap_teleport", "Антиграв. ловушка");
        ru.Add("d_human_trap_teleport", "Эта ловушка отправит противника прямо в космос.");
        ru.Add("n_human_trap_explosive", "Мина");
        ru.Add("d_human_trap_explosive", "Эта малышка способна уничтожить целые группы солдат, попавших в радиус ее поражения. При детонации взрывается, нанося урон по площади.");

        ru.Add("n_human_trap_distorsion", "Искажатель пространства");
        ru.Add("d_human_trap_distorsion", "Венец инженерной мысли! Ловушка искажает пространство таким образом, что броня бойца увеличивает урон, наносимый Искажателем, а не уменьшает его.");
        
        ///////// Building gallars
        
        ru.Add("n_gallar_hq", "Дом Старейшин");
        ru.Add("d_gallar_hq", "Основное здание вашего поселения. Его улучшение открывает доступ к новым зданиям и защитным сооружениям.");
        
        ru.Add("n_gallar_wall", "Силовые Стены");
        ru.Add("d_gallar_wall", "Силовые стены защищают ваши строения от врагов. Старайтесь окружить стенами ключевые точки вашей базы");

       
        ru.Add("n_gallar_gun", "Башня шторма");
        ru.Add("d_gallar_gun", "Молнии эффективны для точечной защиты. Улучшайте башни, чтобы усилить их огневую мощь, но будьте осторожны - во время улучшения они неактивны.");

        ru.Add("n_gallar_artilery", "Башня Магов");
        ru.Add("d_gallar_artilery", "Магия бьёт по площади. Улучшайте башни, чтобы усилить их огневую мощь, но будьте осторожны - во время улучшения они неактивны.");

        ru.Add("n_gallar_plasma", "Башня огня");
        ru.Add("d_gallar_plasma", "Огонь атакует недалеко, но безостановочно. Улучшайте башни, чтобы усилить их огневую мощь, но будьте осторожны - во время улучшения они неактивны.");

        ru.Add("n_gallar_barraks", "Храм войны");
        ru.Add("d_gallar_barraks", "Храм войны позволяет вам нанимать войска. Улучшите храм, чтобы получить доступ к более совершенным бойцам.");

        ru.Add("n_gallar_factory", "Зал Ритуалов");
        ru.Add("d_gallar_factory", "В Зале Ритуалов можно нанимать магические войска. Улучшите зал, чтобы получить доступ к высшей магии.");

        ru.Add("n_gallar_lab", "Дворец Мудрецов");
        ru.Add("d_gallar_lab", "Никто не знает, о чём шепчут мудрецы галлар. Но их древний ум и магическая сила питают наши войска огромной мощью.");

        ru.Add("n_gallar_camp", "Лагерь воинов");
        ru.Add("d_gallar_camp", "Лагерь воинов содержит ваши войска. Стройте больше лагерей воинов и улучшайте их, чтобы создать многочисленную и сильную армию.");


        /// Cosmetics
        ru.Add("d_cosmetics", "Враги не атакуют украшения и могут высаживаться вблизи.");

        // These keys start with capital letters, and some use underscores with digits. Lookup is
        // case-sensitive, so the key text must match in case. Several keys share a value, such as
        // Crystal2 and Crystal3 and the Derbis and Pyramid pairs, which is allowed.
        ru.Add("Mushroom1", "Малый гриб");
        ru.Add("Mushroom2", "Большой гриб");
        ru.Add("Ruins1", "Развалины");
        ru.Add("Crystal1", "Кристалл");
        ru.Add("Crystal2", "Средний кристалл");
        ru.Add("Crystal3", "Средний кристалл");
        ru.Add("Derbis_1", "Эссенция");
        ru.Add("Derbis_2", "Эссенция");
        ru.Add("Derbis_3", "Спайс");
        ru.Add("Pyramid_1", "Древняя пирамида");
        ru.Add("Pyramid_2", "Древняя пирамида");
        ru.Add("Ancient_ruin_1", "Древние руины");
        ru.Add("Ancient_ruin_2", "Древние руины");
        ru.Add("Meteor", "Метеор");
		
		// The Flag_ keys end in short upper-case codes that must be matched exactly as written.
		ru.Add("Flag_clan","Флаг клана");
        ru.Add("Flag_RU","Флаг России");
        ru.Add("Flag_UA","Флаг Украины");
        ru.Add("Flag_BEL","Флаг Беларуси");
        ru.Add("Flag_DE","Флаг Германии");
        ru.Add("Flag_KZ", "Флаг Казахстана");
        ru.Add("Flag_USSR", "Флаг СССР");

        // The prop_ keys are all lower case. Some of them share the same displayed word.
        ru.Add ("prop_boletus_a", "Гриб");
        ru.Add ("prop_boletus_b", "Гриб");
        ru.Add ("prop_bush", "Куст");
        ru.Add ("prop_crag", "Пальма");
        ru.Add ("prop_crystals_a", "Кристалл");
        ru.Add ("prop_crystals_b", "Кристалл");
        ru.Add ("prop_flower", "Цветок");

        // Scill icon
        ru.Add ("hallucinogenic_mixture", "Галлюциногенная смесь");
        ru.Add ("hallucinogenic_mixture_desc", "Атакуя, Химик  дезориентирует противника с помощью газовой Галлюциногенной смеси.");
        ru.Add ("skill_default_desc", "Описание навыков");
        
        // The \n splits this skill name over two lines.
        ru.Add ("recyclable_materials", "Модуль вторичного\nиспользования материалов");
        ru.Add ("recyclable_materials_desc", "БЧР способен использовать наносимый урон для собственных нужд. А именно, восстанавливать свои жизненные ресурсы за счет уничтоженных им зданий.");
        
        ru.Add ("composite_alloys", "Композитные сплавы");
        ru.Add ("composite_alloys_desc", "Благодаря защите Композитных сплавов ваши бойцы станут более выносливыми. Используйте их если предстоит длительный бой!");
        
        ru.Add ("silence", "Тишина");
        // Several _desc values begin with runs of spaces. Those spaces are part of the stored text
        // and are returned unchanged.
        ru.Add ("silence_desc", "   БЧР генерирует мощное поле в котором не может распространяться большинство видов энергии. Враги, которые попадают в это поле, теряют возможность использовать часть своих умений.");
        
        ru.Add ("seismic_activity", "Сейсмическая активность");
        // The weapon name inside this description is wrapped in single quotes, which need no
        // escape in a C# regular string literal.
        ru.Add ("seismic_activity_desc", "    Тектоническое оружие 'Вулкан' вызывает локальное землетрясение вокруг БЧР и наносит повреждения всем окружающим робота зданиям.");
        
        ru.Add ("nuclear_rocket", "Ядерная ракета");
        ru.Add ("nuclear_rocket_desc", "БЧР снабжен ядерной ракетой и способен наносить огромный урон. Но технология активации очень не стабильна. Если во время прицеливания БЧРа атакует враг - запуск сорвется!");
        
        ru.Add ("hand_laser", "Ручной лазер");
        ru.Add ("hand_laser_desc", "    Фокусирующие линзы, встроенные в улучшеный бронекостюм шокера, позволяют бойцу выпускать энергию во врага в виде луча.");
        
        ru.Add ("burning_shot", "Пылающий выстрел");
        ru.Add ("burning_shot_desc", "    Снайпер разряжает во врага пучек плазмы, которая поджигает жертву и наносит урон в течении некоторого времени.");
       
        ru.Add ("healing_generator", "Система саморемонта");
        ru.Add ("healing_generator_desc", "Танки прекрасно автоматизированы. Они способны отремонтировать сами себя прямо на поле боя!");
        
        ru.Add ("missile_system", "Ракетный комплекс");
        ru.Add ("missile_system_desc", "Танк снабжен дополнительным комплектом ракет, которые он выпускает по случайным целям в виде залпа.");
        
        ru.Add ("time_warp", "Искажатель времени");
        ru.Add ("time_warp_desc", "Понятие времени - относительно. И вы имеете возможность им управлять! Например, это устройство позволит ускорить перемещение ваших бойцов.");
        
        ru.Add ("rocket_volley", "Ракетный залп");
        ru.Add ("rocket_volley_desc", "   Легкая ракетная установка 'Катя' способна выпускать до десяти ракет одновременно. Гроза пехоты!");
        
        ru.Add ("flame_bomb", "Огненная граната");
        ru.Add ("flame_bomb_desc", "    Снайпер бросает гранату, которая при взрыве поджигает врагов раскаленной плазмой");
        
        ru.Add ("armoredbody", "Укрепленная обшивка");
        ru.Add ("armoredbody_desc", "Эта экипировка значительно усиливает прочность обшивки, что позволяет Дамастеру дольше продержаться в самом горячем бою.");
        
        ru.Add ("vacuum_essences", "Пылесос эссенции");
        ru.Add ("vacuum_essences_desc", "Это устройство высасывает Эссенцию из Экстракторов и формирует из нее силовой щит, накрывающий Вора и защищающий его от атак.");
        
        ru.Add ("repairing_nanorobots", "Ремонтные нанороботы");
        ru.Add ("repairing_nanorobots_desc", "Ваши бойцы, даже механические, никогда не погибают напрасно! При детонации Бомбы активизируются микроскопические роботы, способные чинить союзников.");
        
        ru.Add ("teleport", "Фазовый телепортатор");
        ru.Add ("teleport_desc", "Наши ученые превзошли себя! Эта экипировка телепортирует ваших бойцов прямиком к цели, минуя все препятствия. При этом Убийца теряет способность атаковать здания на время боя.");
        
        ru.Add ("kamikaze", "Комплект камикадзе");
        ru.Add ("kamikaze_desc", "Эта экипировка позволит вашим Убийцам исполнить свой последний долг.");

        // Skills engineers
        ru.Add ("wall_breaker", "Стенолом");
        ru.Add ("wall_breaker_desc", "Удары молота могут разрушать даже самые крепкие стены.");
        ru.Add ("power_kick", "Могучий удар");
        ru.Add ("power_kick_desc", "Сотрясая землю можно оглушить и ранить противников вокруг себя.");

        // Hero scill

        ru.Add ("leader_ship", "Лидер");
        ru.Add ("leader_ship_desc", "Воины с радостью идут в бой за могучим героем.");
        ru.Add ("railgun", "Рельсотрон");
        ru.Add ("railgun_desc", "Для того, что бы хорошо прицелиться дамастору нужно время. Однако, такой выстрел станет фатальным для орудий противника.");

        // Scrolls
        // positive
        ru.Add ("courage_scroll", "Отвага");
        ru.Add ("courage_scroll_desc", "Иногда грубая сила - самый лучший и простой способ победить. Придай своим войскам отваги и их удары станут разрушительнее.");
        ru.Add ("impregnability_scroll", "Непоколебимость");
        ru.Add ("impregnability_scroll_desc", "Войска, которые быстро умирают, недолго стоят на поле боя. Защити свои войска и они принесут тебе победу.");
        ru.Add ("dash_scroll", "Стремительность");
        ru.Add ("dash_scroll_desc", "Скорость - важная тактическая составляющая боя. Ускорь свои войска и они смогут избегать некоторых вражеских атак.");
        ru.Add ("rage_scroll", "Ярость");
        ru.Add ("rage_scroll_desc", "Ярость движет войска к победе. Приведи свои войска в ярость и ни один враг не устоит перед скоростью их атак.");
        ru.Add ("healing_scroll", "Исцеление");
        ru.Add ("healing_scroll_desc", "Здоровые войска - залог победы даже над сильным противником. Вылечи свои войска, чтобы они дольше сражались.");
        ru.Add ("weakness_scroll", "Слабость");
        ru.Add ("weakness_scroll_desc", "Диверсия - очень эффективный тактический приём. Покрой оружие врагов коркой льда и они не смогут атаковать в полную силу.");
        ru.Add ("tiredness_scroll", "Усталость");
        ru.Add ("tiredness_scroll_desc", "Это - один из самых опасных реликтов. Он может поглощать энергию войск в защите и уменьшать скорость их атаки. Будь осторожен с ним.");
        ru.Add ("teleportation_scroll", "Телепортация");
        ru.Add ("teleportation_scroll_desc", "Позволяет войскам игнорировать стены.");
        ru.Add ("velcro_scroll", "Липучка");
        ru.Add ("velcro_scroll_desc", "Защитники могут быть большой обузой при любой атаке. Этого не случится если приклеить их к земле там, где они находятся.");
        // Bomb
        ru.Add ("ray_of_ancients_scroll", "Луч древних");
        ru.Add ("ray_of_ancients_scroll_desc", "Не всегда войска успевают добраться до опасного здания. Поэтому используй это оружие, чтобы нанести по нему удар прямо из космоса.");
        ru.Add ("flame_of_ancients_scroll", "Пламя древних");
        ru.Add ("flame_of_ancients_scroll_desc", "Что может быть лучше старой доброй бомбы? Волна огня, сжигающая всех в радиусе действия, всегда эффективна.");
        //negative
        ru.Add ("destroyer_scroll", "Разрушитель");
        ru.Add ("destroyer_scroll_desc", "Мощные укрепления очень важны для защитников. Ослабь их и войска смогут наносить им больше урона.");
        ru.Add ("energy_barrier_scroll", "Энергобарьер");
        ru.Add ("energy_barrier_scroll_desc", "Турели - главная линия защиты вражеской базы. Уменьши на время их атаку и база останется неприкрытой.");
        // Ancient hero
        ru.Add("ancient_hero_scroll", "Сила древних");
        ru.Add("ancient_hero_scroll_desc", "Сила древних улучшает боевые показатели Вашего героя на 5% навсегда.");
        ru.Add("invisibility_mask_scroll", "Камуфляж");
        ru.Add("invisibility_mask_scroll_desc", "Делает войска в зоне действия незаметными для противника");
		ru.Add("fog_scroll", "Туман");
        ru.Add("fog_scroll_desc", "Уменьшает радиус обнаружения у турелей и воинов в защите.");
        ru.Add("concentration_scroll", "Концентрация");
        ru.Add("concentration_scroll_desc", "Увеличивает количество украденной эссенции.");
        // time_box and time_box_desc do not use the _scroll suffix, although they sit in the same
        // block as the scroll entries.
        ru.Add("time_box", "Шкатулка времени");
        ru.Add("time_box_desc", "Шкатулка Времени позволяет сократить время строительства или апгрейда на час");
        
        // The pack keys append _pack_x6 to a scroll key. The multiplier in the values is plain
        // text.
        ru.Add("rage_scroll_pack_x6", "Ярость х6");
        ru.Add("healing_scroll_pack_x6", "Исцеление х6");
        ru.Add("ray_of_ancients_scroll_pack_x6", "Луч древних х6");
        ru.Add("flame_of_ancients_scroll_pack_x6", "Пламя древних х6");
        ru.Add("ancient_hero_scroll_pack_x6", "Сила древних х6");
        // Errors

        ru.Add ("storages_is_full", "В хранилищах закончилось свободное место, стройте дополнительные хранилища или улучшайте существующие.");
        // {0} and {1} are both required. Formatted with a unit name and 2, the text shows the name
        // and then 2 before the level word.
        ru.Add ("produce_mission_error", "Вам еще не доступно создание {0} {1} уровня");
        ru.Add ("produce_queue_error", "Очередь производства заполнена");

        ru.Add ("produce_total_queue_error", "Невозможно дальше готовить юниты. Место в военной базе закончилось! Улучшайте существующие и стройте новые военные базы.");

        ru.Add ("building_cancel_production_warning", "Вы уверены? Вы получите только половину потраченной Эссенции");
        ru.Add ("building_cancel_production_title", "Остановить строительство?");
        
        ru.Add ("error_no_units_in_defence", "У вас нет войск в защите");
        ru.Add ("error_no_units_to_attack", "У вас нет войск для атаки");
        ru.Add ("error_cannot_build_here", "Вы не можете построить здесь");
        // The percent sign after {0} is literal text in composite formatting. Formatted with 50,
        // the result shows 50 followed by the sign.
        ru.Add ("error_deploy_capacity", "Нельзя использовать больше {0}% от общего места в военных базах");


        // The error_*_not_defender set covers seven unit kinds, each under a separate key. A
        // lookup for any other kind gets null from the Hashtable.
        ru.Add("error_shoker_not_defender", "Шокеры считают защиту уделом трусов");
        ru.Add("error_sniper_not_defender", "Снайпер считает защиту уделом трусов");
        ru.Add("error_thief_not_defender", "Вор считает защиту уделом трусов");
        ru.Add("error_bomber_not_defender", "Бомберы считают защиту уделом трусов");
        ru.Add("error_chemist_not_defender", "Химики считают защиту уделом трусов");
        ru.Add("error_healer_not_defender", "Целители считают защиту уделом трусов");
        ru.Add("error_assassin_not_defender", "Убийцы считают защиту уделом трусов");

        ru.Add("error_free_inventory", "Освободите место в инвентаре");
        

        ru.Add ("attack_dialog_tip", "Испытайте себя против других игроков или в одиночной кампании");
        // The escaped quotes put a button label in straight double quotes inside the stored text.
        ru.Add ("attack_dialog_tip2", "Сражение против других игроков приносит больше Эссенции и повышает ваш рейтинг. Нажмите \"Найти базу\" для поиска противников.");
        ru.Add ("attack_dialog_tip2_no_pvp", "Вы сможете нападать на других игроков после прохождения миссии \"Место для жизни\"");
        // The \n splits the rating label over two lines.
        ru.Add ("attack_dialog_your_rating", "Ваш рейтинг\nPvP:");
        ru.Add ("attack_dialog_find_player", "Найти базу");
        ru.Add ("attack_dialog_loot", "Добыча:");
        ru.Add ("attack_dialog_attack", "В атаку!");
        ru.Add ("attack_dialog_attack_error", "Вы не можете атакавать этого пользователя");
        ru.Add ("attack_dialog_error_shield", "Вы не можете отомстить - у игрока активирован щит!");
        ru.Add ("attack_dialog_error_online", "Вы не можете отомстить - игрок в данный момент онлайн.");

        // PVE
        ru.Add ("pve_tut_1", "Начало");
        ru.Add ("pve_tut_2", "Месть");
        ru.Add ("pve_name_1", "Место для жизни");
        ru.Add ("pve_name_2", "Контакт");
        ru.Add ("pve_name_3", "Лучшая защита");
        ru.Add ("pve_name_4", "Давид и Голиаф");
        ru.Add ("pve_name_5", "На Луну");
        ru.Add ("pve_name_6", "Меж двух огней");
        ru.Add ("pve_name_7", "Все на одного");
        ru.Add ("pve_name_8", "Чистота и порядок");
        ru.Add ("pve_name_9", "Ксенофобия");
        ru.Add ("pve_name_10", "Разведка");
        ru.Add ("pve_name_11", "Раскопки Эссенции");
        ru.Add ("pve_name_12", "Ментальные узы");
        ru.Add ("pve_name_13", "Преступники");
        ru.Add ("pve_name_14", "В тени");
        ru.Add ("pve_name_15", "Плоть и кровь");
        ru.Add ("pve_name_16", "Не скрыться");
        ru.Add ("pve_name_17", "Старая гвардия");
        ru.Add ("pve_name_18", "Террор");
        ru.Add ("pve_name_19", "На абордаж!");
        ru.Add ("pve_name_20", "Фанатизм");
        ru.Add ("pve_name_21", "Спецназ");
        ru.Add ("pve_name_22", "Дешёвый приём");
        ru.Add ("pve_name_23", "Великий стратег");
        ru.Add ("pve_name_24", "Тёмные галлары");
        ru.Add ("pve_name_25", "Возмездие");
        ru.Add ("pve_name_26", "Чёрная метка");
        ru.Add ("pve_name_27", "Безрассудство");
        ru.Add ("pve_name_28", "Корпоративные ценности");
        ru.Add ("pve_name_29", "Альянс");
        ru.Add ("pve_name_30", "Сухопутные крысы");
        ru.Add ("pve_name_31", "Космические камни");
        ru.Add ("pve_name_32", "Боевая машина");
        ru.Add ("pve_name_33", "Лёд");
        ru.Add ("pve_name_34", "Ритуал");
        ru.Add ("pve_name_35", "Кровное родство");
        ru.Add ("pve_name_36", "Око за око");
        ru.Add ("pve_name_37", "Воссоединение");
        ru.Add ("pve_name_38", "Слияние и поглощение");
        ru.Add ("pve_name_39", "Вера и ложь");
        ru.Add ("pve_name_40", "Царь горы");
        ru.Add ("pve_name_41", "Месть духов");
        ru.Add ("pve_name_42", "Огонь и камень");
        ru.Add ("pve_name_43", "Ловушка!");
        ru.Add ("pve_name_44", "Эссенция правит миром");
        ru.Add ("pve_name_45", "Пиратский флот");
        ru.Add ("pve_name_46", "Архимаг");
        ru.Add ("pve_name_47", "Смерть с небес");
        ru.Add ("pve_name_48", "Абсолютное оружие");
        ru.Add ("pve_name_49", "Галларские маги");
        ru.Add ("pve_name_50", "Полубог");

        //миссия 0
        ru.Add ("f_level1_1", "По данным разведки...");
        ru.Add ("m_level1_2", "Мне не нужны данные разведки чтобы понять, что мы тут не одни! И если хотим задержаться - должны очистить это место.");
        //миссия 1
        ru.Add ("f_level2_1", "Это местные жители. Тут расположена база галларов.");
        ru.Add ("m_level2_2", "А эти ребята живучие! Но это не позволит им встать у нас на пути!");
        //миссия 2
        ru.Add ("f_level3_1", "Местные галлары объединяются. Стоит укрепить защиту.");
        ru.Add ("m_level3_2", "Лучшая защита - это нападение! Мы не сможем бесконечно защищаться!");

        //миссия 3

        ru.Add ("f_level4_1", "Командор! Обнаружена база Людей, это повстанцы. Занимаются нелегальной добычей Эссенции.");
        ru.Add ("m_level4_2", "Нужно не дать им укрепиться, иначе они на нас нападут. Для начала уничтожим Турели, а потом займемся Штабом.");
        // The value ends with a space after the question mark. It is stored and returned with the
        // line.
        ru.Add ("f_level4_3", "Ну и чего мы ждем? ");

        //миссия 4

        ru.Add ("m_level5_1", "Еще одна база повстанцев!");
        ru.Add ("f_level5_2", "Нам нужно укрепить нашу защиту, иначе они нападут на нас, как только засекут нашу базу.");
        // This line also ends with a stored trailing space.
        ru.Add ("m_level5_3", "Наташа, лучшая защита - это нападение. Мои парни уже засиделись, пора бы им немного размяться. ");
        ru.Add ("f_level5_4", "Ну хорошо, твоя взяла. Посмотри, в их защите есть слабое место - это слепое пятно ракетной турели. Думаю, нам нужно напасть именно с этой стороны.");
        ru.Add ("m_level5_5", "Отлично! Зайдем с тыла.");

        //миссия 5
        ru.Add ("f_level6_1", "Командор! Неподалеку замечена подозрительная активность. Судя по всему это Галлары. Согласно директивам, мы должны их ликвидировать.");
        ru.Add ("m_level6_2", "Обожаю ликвидировать Галларов, занимался бы этим каждый день!");
        ru.Add ("f_level6_3", "Присмотритесь - это Галларские Ведьмы. От них нужно избавиться в первую очередь. А потом займемся зачисткой мелочи.");

        //миссия 6
        ru.Add ("m_level7_1", "Хороший день для атаки повстанцев. Обратите внимание на эту защиту! Пехота!");
        ru.Add ("f_level7_2", "Делаю ставку на наших ребят.");
        ru.Add ("m_level7_3", "Поддерживаю!");

        //миссия 7
        ru.Add ("m_level8_1", "А это что еще за отбросы?");
        ru.Add ("f_level8_2", "Похоже на форпост повстанцев. Андрей, смотри как много у них экстракторов.");
        ru.Add ("m_level8_3", "Да это же Эльдорадо Эссенции, нам хватит её на века...");
        ru.Add ("f_level8_4", "Или на пару твоих любимых танков.");
        ru.Add ("m_level8_5", "Пара танков? Чего же мы ждём, нападаем!");

        //миссия 8
        ru.Add ("f_level9_1", "Посмотри! Еще одна база Галларов.");
        ru.Add ("m_level9_2", "Эти сволочи неплохо вооружены. Видишь Башню Шторма? Тут нужно атаковать осторожней.");
        ru.Add ("f_level9_3", "Это нетипично, но ты прав. Для начала уничтожим башню. Что ж, в атаку!");

        //миссия 9
        ru.Add ("m_level10_1", "А вот и еще одна база повстанцев!");
        ru.Add ("f_level10_2", "Андрей, они просто пытаются выжить в существующих реалиях. Может, попробуем с ними договориться?");
        ru.Add ("m_level10_3", "Мне не нужны такие союзники! Заметь, в обороне они сильны. Вся территория заминирована, похоже что это ловушка. Высаживаем бойцов по одному.");

        //миссия 10
        ru.Add ("m_level11_1", "Галларская база. Вижу пушечное мясо.");
        ru.Add ("f_level11_2", "Судя по всему, мы должны атаковать. Нужно произвести зачистку территории от бойцов, но не стоит забывать о Турелях.");
        ru.Add ("m_level11_3", "Устроим дискотеку, детка!");

        //миссия 11
        ru.Add ("f_level12_1", "Поступили данные, согласно которым, эти Берсеркеры собираются нас атаковать. Опередим их!");
        ru.Add ("m_level12_2", "Действовать нужно быстро! Я вижу Клериков. Они способны восстанавливать Берсеркеров в ходе атаки.");
        ru.Add ("f_level12_3", "Восстанавливать, а не воскрешать. Нужно уничтожить берсеркеров раньше, чем клерики успеют открыть свои галларские глаза.");
        ru.Add ("m_level12_4", "Так чего же мы медлим? Атакуем, пора с ними покончить!");

        //миссия 12
        ru.Add ("f_level13_1", "К нам направляется корабль без опознавательных знаков. Кто бы это мог быть?");
        ru.Add ("m_level13_2", "Знакомая ситуация. Это наверняка преступники!");

        //миссия 13
        ru.Add ("f_level14_1", "На ментальный сигнал отозвались другие галлары. Но я не могу распознать их сигнал.");
        ru.Add ("m_level14_2", "Их называют Теневыми. Когда то, на землях галларов произошел переворот. Народ сверг аристократов у власти и депортировал их на другие планеты. Теперь Теневые жаждут мести.");

        //миссия 14
        ru.Add ("m_level15_1", "Наконец то мы добрались! Потрусило в дороге основательно.. Итак, кто тут у нас?");
        ru.Add ("f_level15_2", "Это группа Кровавых галларов. Террористы.");
        ru.Add ("m_level15_3", "Террористы? Да это шайка бандитов! Их нобходимо уничожить!");

        //миссия 15
        ru.Add ("m_level16_1", "Сидим тихо и не высовываемся. Надеюсь, военные не будут искать преступников на этой планете.");
        ru.Add ("f_level16_2", "Мы не можем прятаться вечно. Тем более, они уже высадились.");
        ru.Add ("m_level16_3", "Значит, выбора нет! Мы объявляем войну империи! И да пребудет с нами сила!");

        //миссия 16
        ru.Add ("f_level17_1", "Недалеко сел корабль. По видимому, со Старой земли галларов.");
        ru.Add ("m_level17_2", "Это консерваторы. Как они еще не развалились от времени?");
        ru.Add ("f_level17_3", "Поверь, у них еще достаточно сил что бы уничтожить эту планету одним махом!");

        //миссия 17
        ru.Add ("m_level18_1", "Что за тряска? Под ногами все ходит ходуном!");
        ru.Add ("f_level18_2", "Бурильная установка. Кровавые галлары хотят уничтожить все запасы эссенции на планете. Мы должны их остановить!");

        //миссия 18
        ru.Add ("f_level19_1", "Вижу базу. На ней люди и галлары!");
        ru.Add ("m_level19_2", "Пришло время для атаки!");

        //миссия 19
        ru.Add ("m_level20_1", "Командор, мы обнаружили еще одну базу повстанцев!");
        ru.Add ("f_level20_2", "Ты только посмотри сколько тут защищенных дамасторов! Такое впечатление, что они охраняют что-то очень важное...");
        ru.Add ("m_level20_3", "К чертям мы сейчас разнесем эту базу и узнаем, что они там прячут! Вперед!");

        //миссия 20
        ru.Add ("m_level21_1", "Наташа, ты нашла то, что охраняли дамасторы на базе?");
        ru.Add ("f_level21_2", "После того как мы там прошлись, сложно назвать это базой, нам следовало действовать более... аккуратно. Но мои ребята сумели отыскать кое-какие документы. Теперь у нас есть карта и на ней выделены некоторые области.");
        ru.Add ("m_level21_3", "Ану-ка... ха, ты посмотри, вот над этой областью мы прямо сейчас и пролетаем.");
        ru.Add ("f_level21_4", "Точно! Это же база повстанцев и как хорошо она защищена! Держу пари, что она не просто так обозначена на карте.");
        ru.Add ("m_level21_5", "Ну, так мои ребята сейчас быстро выяснят что да почему. В атаку!");

        //миссия 22
        ru.Add ("f_level22_1", "Командор, следуя координатам на найденной карте, мы обнаружили еще одну базу повстанцев!");
        ru.Add ("m_level22_2", "Тю, да разве ж это база? Это блокпост какой-то. Мой значок размером и то больше.");
        // Two trailing spaces follow the question mark and are kept in the value.
        ru.Add ("f_level22_3", "Андрей, а то, что тут галлары тебя не смущает?  ");
        ru.Add ("m_level22_4", "А кого эти тварюки смущают? Если кто есть - пусть вступает в ряды наших бойцов, поможем от смущения избавиться путем тотального истребления. Предлагаю начать прямо сейчас!");

        //миссия 23
        ru.Add ("f_level23_1", "Командор, разведчики доложили, что засекли огромное количество галларов к югу. Полагаю, там находится их база. Правда, на карте повстанцев это место почему-то не обозначено.");
        ru.Add ("m_level23_2", "Обозначено или не обозначено, галларского паразита нужно травить, как марсианского жука.");
        ru.Add ("f_level23_3", "Посмотри, Андрей, их очень много. Думаю, стратегически верным решением будет отвлечь их и уничтожить центр.");
        ru.Add ("m_level23_4", "Наплодилось же их! Так и хочется по ним протонной пушкой зарядить. Тут и я бы не стал атаковать в лоб. Как будем действовать, Командор?");

        //миссия 24
        ru.Add ("m_level24_1", "Еще одна база галларов, просто праздник какой-то для моих бойцов!");
        ru.Add ("f_level24_2", "База не сильно защищена, да еще и дыра в стене. Видишь? Очень похоже на ловушку. Всё это подозрительно.");
        ru.Add ("m_level24_3", "А как по мне, так это их прокол! Или ты думаешь аборигены способны на какую-то тактику? Давай просто развалим эту базу и все их стены, к нептунской бабушке!");

        //миссия 25
        ru.Add ("m_level25_1", "Командор, еще одна база галларов найдена!");
        ru.Add ("f_level25_2", "Это одна из тех, что отмечены на карте. Андрей, ты только посмотри. Это же человеческие экстракторы! Откуда галлары взяли их?");
        ru.Add ("m_level25_3", "Не помню, чтобы мне докладывали о наших разрушенных базах, а это значит...");
        ru.Add ("f_level25_4", "Это значит, что экстракторы им кто-то передал! И они их хорошо охраняют. Посмотри, тут големы и клерики.");
        ru.Add ("m_level25_5", "Мда, так просто базу не взять. Тут нужен хитрый план. А хитрости это, Наташа, по твоей части.");
        ru.Add ("f_level25_6", "Клериков нужно обезвредить до того, как големы заметят нас иначе вместе они разнесут наших бойцов. Что скажете, Командор?");

        //миссия 26
        ru.Add ("f_level26_1", "Мы до сих пор не смогли выяснить, что объединяет повстанцев с галларами. Добытую эссенцию и спайс галлары нигде не применяют, как и повстанцы.");
        ru.Add ("m_level26_2", "Мда, плохо работают твои разведчики и шпионы, Наташа!");
        ru.Add ("f_level26_3", "Так уже плохо? Разведчики обнаружили еще одну галларскую базу. Это последняя на карте. Я проанализировала их всех и выяснила, что есть одна общая особенность - они все размещены рядом с залежами спайса.");
        ru.Add ("m_level26_4", "Хотел бы я знать где они его хранят! Наведался бы туда в гости со своими ребятами.");
        ru.Add ("f_level26_5", "Да, если они его не используют, то наверняка где-то есть склад.");
        ru.Add ("m_level26_6", "Так давай начнем поиски прямо сейчас и прямо с этой базы. В атаку!");

        //миссия 27
        ru.Add ("f_level27_1", "Командор, разведчики докладывают, что на этой базе много спайса, который повстанцы стремительно вывозят. ");
        ru.Add ("m_level27_2", "Интересно куда они его вывозят.");
        ru.Add ("f_level27_3", "Мои ребята уже отправились выяснить это. Так же наши спутники засекли рядом с этой базой еще две.");
        ru.Add ("m_level27_4", "Ну, мы ведь не пойдем туда не посмотрев, что есть тут?");
        ru.Add ("f_level27_5", "Да, да, не помню ни одной вражеской базы, которую бы ты не хотел разрушить.");
        ru.Add ("m_level27_6", "А что? Зря прилетели что ли? Не пропадать же топливу напрасно. Присядем, запасы своим пополним, и ребята мои развлекутся. Что может быть лучше захвата вражеской базы?");

        //миссия 28
        ru.Add ("m_level28_1", "Ану-ка, ну-ка. Посмотрим что у нас тут...");
        ru.Add ("f_level28_2", "Не вижу, чтобы на этой базе было очень много спайся. Хотя скорее всего они его прячут.");
        ru.Add ("m_level28_3", "Предлагаю спуститься, разрушить все здания и стены и спайс точно объявится за одной из них, ха-ха! В атаку!");

        //миссия 29
        ru.Add ("f_level29_1", "Командор, один из разведчиков вернулся и доложил, что рабочие с базы повстанцев увезли спайс на север, к базе галларов.");
        ru.Add ("m_level29_2", "Так что, там и есть склад?");
        ru.Add ("f_level29_3", "Судя по всему, нет. На этой базе спайс вместе с эссенцией увозят куда-то дальше.");
        ru.Add ("m_level29_4", "Ну, так посылай своих разведчиков снова, не медли. А базу возьмут на себя мои ребята!");

        //миссия 30
        ru.Add ("m_level30_1", "Не нравятся мне эти галлары, морды у них какие-то слишком... слишком...");
        ru.Add ("f_level30_2", "Умные? Ты прав, Андрей. Эти не похожи на дикарей. Мои шпионы говорят, что видели среди повстанцев несколько ученых. Могли ли они повлиять на галларов?");
        ru.Add ("m_level30_3", "Добавить галларам мозгов? Ха-ха, не думаю, что это возможно.");
        ru.Add ("f_level30_4", "Нужно поймать одного из них и допросить.");
        ru.Add ("m_level30_5", "Правильно мыслишь, Наташа! Вот прямо сейчас высадимся и потолкуем, по-мужски, так сказать.");

        //миссия 31
        ru.Add ("m_level31_1", "Ну, как там твои успехи, Наташа? Поймали галларца?");
        // The value ends with a space after its final word, and that space is part of the stored
        // text.
        ru.Add ("f_level31_2", "Галларца, нет, но одного повстанца смогли. Он был страшно напуган и ничего кроме ");
        ru.Add ("m_level31_3", "И что это значит, черт его подери?");
        ru.Add ("f_level31_4", "Может быть он имел ввиду эту базу над которой мы сейчас пролетаем? Она хорошо защищена стенами. В центре штаб.");
        ru.Add ("m_level31_5", "Давай выясним это. А сперва нужно подумать об эффективной атаке этих стен. Что думаете, Командор?");

        //миссия 32
        ru.Add ("f_level32_1", "Командор, в штабе захваченной галларской базы были обнаружены файлы с информацией об исследованиях над спайсом. Посмотри, как тут его много. Теперь понятно куда его увозили.");
        ru.Add ("m_level32_2", "И скоро это всё будет нашим!");
        ru.Add ("f_level32_3", "Эта база похожа на исследовательский центр. Центр... хм, так вот о чем говорил тот повстанец! Но что они тут исследуют?");
        ru.Add ("m_level32_4", "Парочка бойцов, хорошая пушка и у нас будут ответы на все вопросы!");
        ru.Add ("f_level32_5", "Разведчики докладывают, что этот центр связан с двумя соседними базами. Нам нужно будет проверить и их, чтобы понять, что замышляют повстанцы и галлары.");


        //миссия 33
        ru.Add ("f_level33_1", "Командор, мы допросили одного из ученых повстанцев и он рассказал о временной петле, которую галларцы пытаются создать.");
        ru.Add ("m_level33_2", "Что еще за петля?!");
        ru.Add ("f_level33_3", "Судя по словам ученого, с её помощью галларцы хотят вернуться в молодую вселенную и взять власть над неразвитыми цивилизациями. Это означает, что существование человечества под угрозой.");
        ru.Add ("m_level33_4", "Такого мы допуститить никак не можем!");
        ru.Add ("f_level33_5", "Это ужас! Но при чем тут повстанцы, они же тоже люди и им тоже грозит исчезновение.");
        ru.Add ("m_level33_6", "Это выясним потом! А сейчас нужно действовать быстро и вырезать всех галларцев.");
        ru.Add ("f_level33_7", "Обрати внимание на эти вышки. Что-то тут не чисто, не нравятся они мне...");

        //миссия 34
        ru.Add ("f_level34_1", "Неплохая защита как для повстанцев. Видимо, эта база призвана защищать исследовательский центр.");
        ru.Add ("m_level34_2", "Который мы благополучно разрушили! Что сделаем и с этой базой.");
        ru.Add ("f_level34_3", "Разведчики докладывают, что в этом секторе много ангиравитационных ловушек, мы должны принять это во внимание.");
        ru.Add ("m_level34_4", "Ну, значит ребятам в броне сегодня лучше отдохнуть в бараках, раз такое дело.");
        ru.Add ("f_level34_5", "Давай не медлить, нам нужно узнать больше информации об этой временно петле.");
        ru.Add ("m_level34_6", "Вот, другое дело! Мне нравится когда ты не осторожничаешь! В атаку!");

        //миссия 35
        ru.Add ("m_level35_1", "Командор, обнаружена еще одна база повстанцев. Ударим по людишкам!");
        ru.Add ("f_level35_2", "Эта база представляет из себя галларский лабиринт. А в центре, смотри, штаб повстанцев. Очень хитро.");
        ru.Add ("m_level35_3", "Если бы оборону планировал я, то мои убийцы в таком лабиринте справились бы с врагом по счету раз!");
        ru.Add ("f_level35_4", "Думаю, что повстанцы думали так же. Нужно быть осторожными.");

        //миссия 36
        ru.Add ("f_level36_1", "Командор, один из наших разведчиков узнал, что повстанцы собираются отправиться в начало времен вместе с галларами. Это объясняет, почему они помогают врагам.");
        ru.Add ("m_level36_2", "У этих повстанцев совсем мозги вытекли. Подлые предатели!");
        ru.Add ("f_level36_3", "Может быть нам всё же удастся склонить их на свою сторону? Если мы обезвредим их предводителя, Малфара Сидиса, у нас есть шанс.");
        ru.Add ("m_level36_4", "Я уже говорил тебе что думаю по этому поводу. Предателям не место в наших рядах. Нам нужно обезвредить их всех, чтобы не допустить катастрофы.");

        //миссия 37
        ru.Add ("f_level37_1", "Командор, еще один шпион вернулся с базы врага. Он докладывает, что галларцы вместе с повстанцами проводят какие-то ритуалы в стенах древних руин. Возможно, это как-то связано с временной петлей.");
        ru.Add ("m_level37_2", "Ну, так нужно с этим разобраться! И побыстрее.");
        ru.Add ("f_level37_3", "Всего есть три базы рядом с древними руинами, включая эту. Если уничтожим их все, то сможем спутать планы галларам и выиграем время.");
        ru.Add ("m_level37_4", "Разрушить три базы - мне уже нравится эта идея!");

        //миссия 38
        ru.Add ("f_level38_1", "Командор, чтобы предотвратить возвращение галларцев назад во времени, предлагаю захватить ключевые города-добытчики врага. Так мы остановим беспрерывную поставку эссенции и помешаем планам галларцев.");
        ru.Add ("m_level38_2", "А еще все добытое ими добро мы оставим себе. Конечно же на благо людей! Так что ты там говоришь про города...");
        ru.Add ("f_level38_3", "База, которую мы видим сейчас и есть одна из них. Не большая часть, но многое повстанцы добывают тут и отправляют галларцам.");
        ru.Add ("m_level38_4", "Отлично, высаживаемся!");
        ru.Add ("f_level38_5", "Андрей, не спеши. Разведчики докладывают, что поле вокруг этой базы заминировано. Так что придется идти через лабиринт.");
        ru.Add ("m_level38_6", "Через лабиринт, так через лабиринт! И не в таких местах бывали, так что вперед!");

        //миссия 39
        ru.Add ("f_level39_1", "Командор, шпионы докладывают, что галларцы и повстанцы подготавливают армию для атаки наших баз. Их основные войска сконцентрированы на трех восточных базах.");
        ru.Add ("m_level39_2", "Не дадим галларцам даже приблизиться к нашим городам! Разрушим их основные базы и у них не останется кем и чем воевать!");
        ru.Add ("f_level39_3", "Командор, на этой базе обнаружены протонные генераторы, нужно тщательно продумать план атаки!");

        //миссия 40
        ru.Add ("m_level40_1", "Наташа, ты уверена, что в этом секторе есть древние руины?");
        ru.Add ("f_level40_2", "Мои разведчики никогда не ошибаются.");
        ru.Add ("m_level40_3", "Да? Я не против развалить очередную базу повстанцев, но БЧР, которые её охраняют, очень мне не нравятся.");
        ru.Add ("f_level40_4", "Иначе никак, руины находятся под землей и пока базу не захватим, до них не добраться.");
        ru.Add ("m_level40_5", "Да тут еще и ракетные вышки! Командор, нам следует продумать тактику захвата перед нападением!");

        //миссия 41
        ru.Add ("f_level41_1", "Ничего себе, какой большой город. Скорее всего тут сконцентрировано большая часть галларских рабочих.");
        ru.Add ("m_level41_2", "Чудненько, пополним свои запасы эссенции.");
        ru.Add ("f_level41_3", "Думаю, что это последний склад эссенции галларцев. Осталось добраться до склада повстанцев и дело с концом.");
        ru.Add ("m_level41_4", "Доберемся и туда!");

        //миссия 42
        ru.Add ("m_level42_1", "Войск галларов становится все меньше, а значит жители наших городов могут спать спокойнее.");
        ru.Add ("f_level42_2", "Мы еще не нашли предводителя повстанцев, пока он жив, повстанцы не успокоятся.");
        // This line likewise ends with a space that is kept in the stored value.
        ru.Add ("m_level42_3", "Без галларов повстанцы - это просто шайка жалких шавок. Сами они ничего не смогу сделать. А мы близки к тому, что скоро все забудут слово ");
        ru.Add ("f_level42_4", "Очень хочу верить в это. ");

        //миссия 43
        ru.Add ("f_level43_1", "Командор, разведчики докладывают, что это последняя база недалеко от древних руин.");
        ru.Add ("m_level43_2", "Вот и отлично, не нужно нам тут ритуалы с какими-то временными петлями проводить! Когда покончим с галларами полностью, лично займусь поиском и разрушением всех древних руин. Они мне не нравятся.");

        //миссия 44
        ru.Add ("f_level44_1", "А вот и база повстанцев с главной казной. Захватим её и галларцы уже не смогут повернуть время назад.");
        ru.Add ("m_level44_2", "А потом развалим остатки их армий и мелких баз и победа в шлеме!");
        ru.Add ("f_level44_3", "Я рада, что у тебя есть задор как в первой битве, но надеюсь он тебя не ослепил и ты заметил заминированное поле.");
        ru.Add ("m_level44_4", "Наташа, о чем речь! Я опытный воин! Зайдем через главные врата и всё тут разнесем! Не бойся!");

        //миссия 45
        ru.Add ("f_level45_1", "Командор, мы обнаружили что лидер повстанцев скрывается здесь, галларцы и часть офицеров повстанцев охраняют его.");
        ru.Add ("m_level45_2", "Какой же он скользкий тип, этот... как его там?");
        ru.Add ("f_level45_3", "Малфар Сидис.");
        ru.Add ("m_level45_4", "Да точно, Малфар, Малфар... не важно, скоро мы его прикончим и мне не придется запоминать это имя. Давайте, ребята, найдем его уже и покончим с этим!");

        //миссия 46
        ru.Add ("m_level46_1", "Наташа, мои ребята прочесали всю базу, но этого... Малфара мы не нашли.");
        ru.Add ("f_level46_2", "Похоже, что он успел сбежать и скрыться.");
        ru.Add ("m_level46_3", "Что, снова?!");
        ru.Add ("f_level46_4", "Я уже отправила своих разведчиков во все поселения повстанцев, но его не обнаружили. Подозреваю, что он скрывается в галларском лабиринте.");
        ru.Add ("m_level46_5", "Не самое умное решение. Мои ребята быстро его найдут!");
        ru.Add ("f_level46_6", "Не сомневаюсь в твоих бойцах. Главное обезвредить пушки.");

        //миссия 47

        ru.Add ("f_level47_1", "Что ж, мы обезвредили основные войска галларцев и повстанцев, убили Малфара Сидиса, захватили их шахты с эссенциями и уничтожили руины древних. Осталось захватить столицу и тогда...");
        ru.Add ("m_level47_2", "И тогда мы полетим дальше, чтобы найти мелкие оставшиеся галларские поселения и уничтожить их все!");
        ru.Add ("f_level47_3", "Андрей, ты неугомонный!");
        ru.Add ("m_level47_4", "Что такое? Это профилактика угрозы очередного вторжения галларов и воспитательная работа для будущего поколения -  чтобы дури в голове не было и не появились новые повстанцы!");
        ru.Add ("f_level47_5", "Я соглашусь с тобой. А пока нужно очень хорошо подготовиться к атаке столицы. Это будет непростая битва.");

        //миссия 48
        ru.Add ("f_level48_1", "Это последнее поселение повстанцев. Не похоже, чтобы они были готовы сдаться или прислушаться к голосу разума и присоединиться.");
        ru.Add ("m_level48_2", "Я считаю, что пушка в руке - лучший способ дипломатии. Может голос разума услышать не поможет, но инстинкт самосохранения проснется.");
        ru.Add ("f_level48_3", "Да уж, даже без своего предводителя они готовы драться до последнего.");
        ru.Add ("m_level48_4", "Уважаю за храбрость, презираю за предательство. В атаку!");

        //миссия 49
        ru.Add ("m_level49_1", "Маленькая кучка галларских дикарей. Несколько моих ребят и от них ничего не останется.");
        ru.Add ("f_level49_2", "Да, мы никогда не были близки к победе так, как сейчас.");
        ru.Add ("m_level49_3", "И это меня очень радует! Вперед, ребята. Разотрем кости галларов в пыль!");

        //миссия 50
        ru.Add ("f_level50_1", "Вот он, последний совместный оплот людей и галларцев.");
        ru.Add ("m_level50_2", "И скоро мы благополучно покончим и с теми и с другими.");
        ru.Add ("f_level50_3", "Даже как-то не верится, что вот-вот эта война завершится.");
        ru.Add ("m_level50_4", "Наташа, не стоит расслабляться, пока еще хоть одна галларская морда ходит по земле. Так что вперед, истребим их до последнего!");

        // Skill list dialog
        ru.Add ("skill_dialog_title", "Описание навыка");
        ru.Add ("skill_dialog_target", "Цель:");
        ru.Add ("skill_dialog_target_me", "На себя");
        ru.Add ("skill_dialog_target_ally_unit", "Союзник");
        ru.Add ("skill_dialog_target_ally_building", "Здание союзника");
        ru.Add ("skill_dialog_target_enemy_building", "Здание врага");
        ru.Add ("skill_dialog_target_enemy_wall", "Стены");
        ru.Add ("skill_dialog_target_enemy_turret", "Турели");
        ru.Add ("skill_dialog_target_enemy_resourse", "Ресурсы");
        ru.Add ("skill_dialog_target_enemy_unit", "Юнит врага");
        ru.Add ("skill_dialog_target_enemy", "Враг");
        ru.Add ("skill_dialog_target_enemy_traps", "Ловушки врага");
        ru.Add ("skill_dialog_number_targets", "Количество целей:");
        ru.Add ("skill_dialog_number_targets_all", "Все");
        ru.Add ("skill_dialog_range_use", "Радиус использования:");
        ru.Add ("skill_dialog_range_aura", "Радиус действия:");
        ru.Add("skill_dialog_range_activate", "Радиус активации:");
        ru.Add ("skill_dialog_range_heal", "Радиус лечения:");
        ru.Add ("skill_dialog_cooldown", "Восстановление навыка:");
        ru.Add ("skill_dialog_casting_time", "Время подготовки:");
        ru.Add ("skill_dialog_duration", "Время действия:");
        ru.Add ("skill_dialog_duration_endless", "Постоянно");
        ru.Add ("skill_dialog_duration_instant", "Мгновенно");
        ru.Add ("skill_dialog_damage", "Наносимый урон:");
        // This value ends with a letter and has no slot, so any number shown after it has to be
        // joined separately.
        ru.Add ("skill_dialog_damage_effect", "урон x");
        ru.Add ("skill_dialog_healing", "Лечение:");
        ru.Add("skill_dialog_aiming_time", "Время прицеливания:");
        ru.Add("skill_dialog_turret_damage", "Урон орудиями:");
        
        ru.Add ("skill_dialog_shield", "Щит:");
        ru.Add ("skill_dialog_armor", "Защита:");
        ru.Add ("skill_dialog_speed", "Скорость перемещения:");
        ru.Add ("skill_dialog_effect", "Эффект:");
        // over_time, in_time and target_health each hold one {0} slot followed by a unit word or
        // phrase.
        ru.Add ("skill_dialog_over_time", "{0} в сек");
        ru.Add ("skill_dialog_in_time", "{0} сек");
        ru.Add ("skill_dialog_target_health", "{0} от жизней цели");
        ru.Add ("skill_dialog_aoe", "Радиус эффекта:");
        // The slot sits inside the sentence. Formatted with a multiplier string, that string
        // appears before the damage word.
        ru.Add ("skill_dialog_crit", "Шанс нанести {0} урон:");
        ru.Add ("skill_dialog_dodge", "Уворот:");
        // A bracket tag directly precedes {0}, so the unlock level is the text that immediately
        // follows the tag.
        ru.Add ("skill_dialog_unlock", "Открывается на уровне [00f0ff]{0}");
        ru.Add("skill_dialog_effect_range", "Дальность атаки:");
        ru.Add("skill_dialog_effect_armor", "Броня:");
        ru.Add("skill_dialog_effect_speed", "Скорость передвижения:");
        ru.Add ("skill_dialog_effect_speed_zero", "Не может двигаться");
        ru.Add("skill_dialog_effect_hit_points", "Здоровье:");
		ru.Add("skill_dialog_effect_max_hitpoints", "Здоровье:");
        ru.Add("skill_dialog_effect_damage", "Урон:");
        ru.Add ("skill_dialog_effect_attack_rate", "Скорость атаки:");
        ru.Add("skill_dialog_effect_attack_rate_healer", "Скорость лечения:");
        ru.Add ("skill_dialog_effect_stack_attack_rate", "Замедление от каждого выстрела:");
        ru.Add ("skill_dialog_effect_stack_max", "Максимальный бонус:");
        ru.Add ("skill_dialog_effect_teleport", "Перепрыгивает через стены");
        ru.Add ("skill_dialog_effect_attack_aoe", "Площадь взрыва:");
        ru.Add ("skill_dialog_effect_killer_bonues", "Бонус от каждого убийства:");
        ru.Add ("skill_dialog_effect_killer_value", "{0} скорости атаки и бега");
        ru.Add ("skill_dialog_teleport", "Перепрыгивает через стены");
        ru.Add ("skill_dialog_no_cooldown", "Нет");
        ru.Add ("skill_dialog_effect_silence", "Блокировка способностей противника:");
        ru.Add ("skill_dialog_effect_bash", "Замедление:");
        ru.Add ("skill_dialog_cooldown_instantly", "Мгновенно");
        ru.Add ("skill_dialog_invisability", "Невидимость:");
        // Three slots, {0}, {1} and {2}, are placed in one sentence. All three arguments are
        // required, or String.Format throws FormatException.
        ru.Add ("skill_double_dialog_effect", "увеличение {0} и {1} на {2}");
        ru.Add ("skill_effect_damage", "урона");
        // skill_effect_damage_based, skill_effect_probablity_based and skill_dialog_x each wrap
        // one slot in a short fixed prefix or suffix.
        ru.Add ("skill_effect_damage_based", "Урон х{0}");
        ru.Add ("skill_effect_teleport", "Телепортация сквозь стены");
        ru.Add ("skill_effect_probablity_based", "Вероятность {0}%");
        ru.Add ("skill_dialog_x", "х{0}");
        ru.Add ("skill_dialog_aura_radius", "Радиус ауры:");
        // The warning is stored in upper case. Case in values has no effect on lookup.
        ru.Add ("skill_dialog_ally_warning", "НАНОСИТ УРОН СОЮЗНИКАМ");
        
        ru.Add ("skill_dialog_damage_increase", "Усиление атаки от каждого снайпера");
        ru.Add ("skill_dialog_max_bonus", "Максимальный бонус:");
        
        ru.Add ("skill_dialog_bonus_damage", "Бонусный урон:");
        ru.Add ("skill_effect_explode", "Урон по площади:");
        ru.Add ("skill_effect_radius", "Радиус:");
        ru.Add ("skill_effect_damage_distance", "Дистанция атаки:");
        ru.Add ("skill_effect_stack_max_cap", "Максимальное замедление:");
        ru.Add ("skill_effect_covered_area", "Площадь поражения:");
        ru.Add ("skill_effect_distance_to_active", "Дистанция применения");

        ru.Add ("speedup_production_dialog_title", "Ускорить работу");
        // {0} names what is being built, and a space and a question mark follow the closing words.
        ru.Add ("speedup_production_dialog_desc", "У вас не хватает рабочих, чтобы начать строительство. Вы хотите завершить строительство {0} за Спайс ?");

        // nuclear_rocket_skill_target and mental_suppression_skill_target hold short target
        // phrases. skill_effect_target is a separate label key.
        ru.Add ("nuclear_rocket_skill_target", "пушки");
        ru.Add ("mental_suppression_skill_target", "вражеские войска");
        ru.Add ("skill_effect_target", "Цели:");

		// Social
		ru.Add ("post_save", "Поделиться");
        // Each social event uses four keys with one stem: _title, _text, _post_text and
        // _post_title. Many events store the same congratulation word as their _title, each under
        // its own key.
        ru.Add ("post_levelup_title", "Поздравляем!");
        ru.Add ("post_levelup_text", "Вы достигли {0} уровня!");
        ru.Add ("post_levelup_post_text", "Я получил {0} уровень! Кто больше?");
        ru.Add ("post_levelup_post_title", "Я получил уровень");

        ru.Add ("post_rankup_title", "Поздравляем!");
        ru.Add ("post_rankup_text", "Вы получили ранг {0}!");
        ru.Add ("post_rankup_post_text", "Я теперь {0}! Попробуй сразиться со мной!");
        ru.Add ("post_rankup_post_title", "Я получил новый ранг");

        ru.Add ("post_new_unit_title", "Поздравляем!");
        ru.Add ("post_new_unit_text", "Теперь вы можете нанять {0}!");
        ru.Add ("post_new_unit_post_text", "Я могу нанимать {0}! Теперь я непобедим!");
        ru.Add ("post_new_unit_post_title", "Я могу нанимать новые войска");
        
        ru.Add ("post_new_build_title", "Поздравляем!");
        // Both slots are needed: {0} is the building and {1} the level number. Formatted with a
        // name and 4, the text ends with 4 before the level word.
        ru.Add ("post_new_build_text", "Вы построили {0} {1} уровня");
        ru.Add ("post_new_build_post_text", "Я построил {0} {1} уровня! А ты?");
        ru.Add ("post_new_build_post_title", "Я улучшил здание");

        ru.Add ("post_new_skill_title", "Поздравляем!");
        // The two slots hold a unit and a skill. The _post_text variant repeats the same sentence
        // and adds a question.
        ru.Add ("post_new_skill_text", "Мой {0} может использовать {1}!");
        ru.Add ("post_new_skill_post_text", "Мой {0} может использовать {1}! А твой?");
        ru.Add ("post_new_skill_post_title", "Мой воин изучил новый навык");

        ru.Add ("post_achievment_title", "Поздравляем!");
        ru.Add ("post_achievment_text", "Вы заработали достижение {0}!");
        ru.Add ("post_achievment_post_text", "Я заработал достижение {0}! Обгони меня!");
        ru.Add ("post_achievment_post_title", "Я заработал достижение");
        
        ru.Add ("post_create_clan_title", "Поздравляем!");
        ru.Add ("post_create_clan_text", "Вы создали клан {0}");
        ru.Add ("post_create_clan_post_text", "Я создал клан {0}");
        ru.Add ("post_create_clan_post_title", "Я создал клан");

        ru.Add ("post_join_clan_title", "Поздравляем!");
        ru.Add ("post_join_clan_text", "Вы вступили в клан {0}!");
        ru.Add ("post_join_clan_post_text", "Я вступил в клан {0}");
        ru.Add ("post_join_clan_post_title", "Я стал членом клана");

        ru.Add ("post_iframe_quest_title", "Поздравляем!");
        // The amount in this text is literal, not a slot.
        ru.Add ("post_iframe_quest_text", "Поздравляем! 100 Спайса ваши!");
        ru.Add ("post_iframe_quest_post_text", "Я получил кучу Спайса на халяву!");
        ru.Add ("post_iframe_quest_post_title", "Я получил бесплатный подарок");

        ru.Add ("post_new_hero_title", "Поздравляем!");
        ru.Add ("post_new_hero_text", "Вы наняли героя {0}!");
        ru.Add ("post_new_hero_post_text", "Я нанял {0}! Теперь я непобедим!");
        ru.Add ("post_new_hero_post_title", "Я нанял героя");

        ru.Add ("post_hero_levelup_title", "Поздравляем!");
        // Both hero level-up texts take the hero in {0} and the level in {1}.
        ru.Add ("post_hero_levelup_text", "Ваш герой {0} получил {1} уровень");
        ru.Add ("post_hero_levelup_post_text", "Мой герой {0} получил {1} уровень! А твой герой?");
        ru.Add ("post_hero_levelup_post_title", "Мой герой получил уровень");

        // QUESTS
        // default
        ru.Add ("quest_name_default", "default");
        ru.Add ("quest_description_default", "default desc");

        // building storage
        ru.Add ("quest_name_storage1", "Банкир");
        ru.Add ("quest_description_storage1", "Построить хранилище второго уровня");
        ru.Add ("quest_name_storage2", "Банкир");
        ru.Add ("quest_description_storage2", "Построить хранилище пятого уровня");
        ru.Add ("quest_name_storage3", "Банкир");
        ru.Add ("quest_description_storage3", "Построить хранилище десятого уровня");

        // building HQ
        ru.Add ("quest_name_hq1", "Строитель");
        ru.Add ("quest_description_hq1", "Построить штаб уровня 2");
        ru.Add ("quest_name_hq2", "Строитель");
        ru.Add ("quest_description_hq2", "Построить штаб уровня 5");
        ru.Add ("quest_name_hq3", "Строитель");
        ru.Add ("quest_description_hq3", "Построить штаб уровня 8");

        // building ClanHall
        ru.Add ("quest_name_clan_hall1", "Командный игрок");
        ru.Add ("quest_description_clan_hall1", "Построить зал кланов уровня 1");
        ru.Add ("quest_name_clan_hall2", "Командный игрок");
        ru.Add ("quest_description_clan_hall2", "Построить зал кланов уровня 2");
        ru.Add ("quest_name_clan_hall3", "Командный игрок");
        ru.Add ("quest_description_clan_hall3", "Построить зал кланов уровня 4");

        // pvp steal
        ru.Add ("quest_name_steal1", "Расхититель");
        // The steal thresholds are literal text in each description. The third value also ends
        // with a trailing space.
        ru.Add ("quest_description_steal1", "Украсть 20000 Эссенции в PvP");
        ru.Add ("quest_name_steal2", "Расхититель");
        ru.Add ("quest_description_steal2", "Украсть 1000000 Эссенции в PvP");
        ru.Add ("quest_name_steal3", "Расхититель");
        ru.Add ("quest_description_steal3", "Украсть 10000000 Эссенции в PvP ");
        
        // pvp walls destroy
        ru.Add ("quest_name_wall_destroy1", "Стенолом");
        ru.Add ("quest_description_wall_destroy1", "Уничтожить 10 стен в PvP");
        ru.Add ("quest_name_wall_destroy2", "Стенолом");
        ru.Add ("quest_description_wall_destroy2", "Уничтожить 100 стен в PvP");
        ru.Add ("quest_name_wall_destroy3", "Стенолом");
        ru.Add ("quest_description_wall_destroy3", "Уничтожить 2000 стен в PvP");

        // hq Destroy
        ru.Add ("quest_name_hq_destroy1", "Разрушитель");
        ru.Add ("quest_description_hq_destroy1", "Уничтожить 10 штабов противника в PvP");
        ru.Add ("quest_name_hq_destroy2", "Разрушитель");
        ru.Add ("quest_description_hq_destroy2", "Уничтожить 100 штабов противника в PvP");
        ru.Add ("quest_name_hq_destroy3", "Разрушитель");
        ru.Add ("quest_description_hq_destroy3", "Уничтожить 2000 штабов противника в PvP");

        // winning
        ru.Add ("quest_name_win1", "Стратег");
        ru.Add ("quest_description_win1", "Победить в 25 атаках в PvP");
        ru.Add ("quest_name_win2", "Стратег");
        ru.Add ("quest_description_win2", "Победить в 250 атаках в PvP");
        ru.Add ("quest_name_win3", "Стратег");
        ru.Add ("quest_description_win3", "Победить в 5000 атаках в PvP");
  
        // баланс
        ru.Add ("quest_name_defend_base1", "Защитник");
        ru.Add ("quest_description_defend_base1", "Отразить 10 атак");
        ru.Add ("quest_name_defend_base2", "Защитник");
        ru.Add ("quest_description_defend_base2", "Отразить 100 атак");
        ru.Add ("quest_name_defend_base3", "Защитник");
        ru.Add ("quest_description_defend_base3", "Отразить 1000 атак");

        // kills   
        ru.Add ("quest_name_kill1", "Истребитель");
        ru.Add ("quest_description_kill1", "Уничтожить 1000 войск в PvP");
        ru.Add ("quest_name_kill2", "Истребитель");
        ru.Add ("quest_description_kill2", "Уничтожить 10000 войск в PvP");
        ru.Add ("quest_name_kill3", "Истребитель");
        ru.Add ("quest_description_kill3", "Уничтожить 200000 войск в PvP");
        
        // produce
        ru.Add ("quest_name_produce1", "Военачальник");
        ru.Add ("quest_description_produce1", "Создать 1000 войск");
        ru.Add ("quest_name_produce2", "Военачальник");
        ru.Add ("quest_description_produce2", "Создать 10000 войск");
        ru.Add ("quest_name_produce3", "Военачальник");
        ru.Add ("quest_description_produce3", "Создать 200000 войск");

        // spend gold
        ru.Add ("quest_name_spend_gold1", "Богач");
        ru.Add ("quest_description_spend_gold1", "Потратить 400 Спайса");
        ru.Add ("quest_name_spend_gold2", "Богач");
        ru.Add ("quest_description_spend_gold2", "Потратить 600 Спайса");
        ru.Add ("quest_name_spend_gold3", "Богач");
        ru.Add ("quest_description_spend_gold3", "Потратить 1000 Спайса");

        // clear gargabe
        ru.Add ("quest_name_collect_garbage1", "Уборщик");
        ru.Add ("quest_description_collect_garbage1", "Убрать 5 преград");

        ru.Add ("quest_name_collect_garbage2", "Уборщик");
        ru.Add ("quest_description_collect_garbage2", "Убрать 50 преград");

        ru.Add ("quest_name_collect_garbage3", "Уборщик");
        ru.Add ("quest_description_collect_garbage3", "Убрать 500 преград");
        
        // доступ к производству нового юнита
        ru.Add ("quest_name_poduction_access1", "Рекрутер");
        ru.Add ("quest_name_poduction_access2", "Рекрутер");
        ru.Add ("quest_name_poduction_access3", "Рекрутер");
        ru.Add ("quest_description_poduction_access", "Получить доступ к производству {0}");
        ru.Add ("quest_description_human_add_poduction_access1", "снайперов");
        ru.Add ("quest_description_gallar_add_poduction_access1", "ведьм");
        ru.Add ("quest_description_human_add_poduction_access2", "химиков");
        ru.Add ("quest_description_gallar_add_poduction_access2", "оппрессоров");
        ru.Add ("quest_description_human_add_poduction_access3", "танков");
        ru.Add ("quest_description_gallar_add_poduction_access3", "аватаров");

        // апгрейд любого юнита до определенного уровня
        ru.Add ("quest_name_unit_research1", "Учёный");
        ru.Add ("quest_name_unit_research2", "Учёный");
        ru.Add ("quest_name_unit_research3", "Учёный");
        ru.Add ("quest_description_unit_research1", "Улучшить любого воина до 2 уровня");
        ru.Add ("quest_description_unit_research2", "Улучшить любого воина до 4 уровня");
        ru.Add ("quest_description_unit_research3", "Улучшить любого воина до 6 уровня");

        // прохождение определенной пве миссии
        ru.Add ("quest_name_pve1", "Исследователь");
        ru.Add ("quest_name_pve2", "Исследователь");
        ru.Add ("quest_name_pve3", "Исследователь");
        ru.Add ("quest_description_pve1", "Пройти миссию Плоть и кровь");
        ru.Add ("quest_description_pve2", "Пройти миссию Ритуал");
        ru.Add ("quest_description_pve3", "Пройти миссию Полубог");

        // прокачка kpd в пве миссиях
        ru.Add ("quest_name_playboy1", "Гроза Галларов");
        ru.Add ("quest_name_playboy2", "Гроза Галларов");
        ru.Add ("quest_name_playboy3", "Гроза Галларов");
        ru.Add ("quest_description_playboy1", "Собрать 5 звёзд в одиночной кампании");
        ru.Add ("quest_description_playboy2", "Собрать 50 звёзд в одиночной кампании");
        ru.Add ("quest_description_playboy3", "Собрать 156 звёзд в одиночной кампании");

                // прокачка kpd в пве миссиях
        ru.Add ("quest_name_sensei1", "Сенсей");
        ru.Add ("quest_description_sensei1", "Победить в тренировочном бою");

        // кланы
        ru.Add("quest_name_assistent", "Ассистент");
        ru.Add("quest_description_assistent1", "Подарить 10 войск соклановцам");
        ru.Add("quest_description_assistent2", "Подарить 100 войск соклановцам");
        ru.Add("quest_description_assistent3", "Подарить 1000 войск соклановцам");

        // особые задания 
        ru.Add ("quest_name_gauss_turret", "Милитарист");
        ru.Add ("quest_description_gauss_turret1", "Разрушить 1 аннигилятор");
        ru.Add("quest_description_gauss_turret2", "Разрушить 50 аннигиляторов");
        ru.Add("quest_description_gauss_turret3", "Разрушить 1000 аннигиляторов");

         // квесты о сборе у друзей
        ru.Add ("quest_name_helper1", "Помощник");
        ru.Add ("quest_name_helper2", "Помощник");
        ru.Add ("quest_name_helper3", "Помощник");
        ru.Add("quest_description_helper1", "Собрать у друзей 100000 эссенции");
        ru.Add("quest_description_helper2", "Собрать у друзей 1000000 эссенции");
        ru.Add("quest_description_helper3", "Собрать у друзей 100000000 эссенции");

        // Баланс
        ru.Add("quest_description_upgrade_branch_1", "Улучшить Экстрактор до 2-го уровня");
        // The double space in this value is stored as written.
        ru.Add("quest_description_upgrade_branch_2", "Улучшить Штаб  до 2-го уровня");
        ru.Add("quest_description_upgrade_branch_3", "Улучшить Хранилище до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_4", "Улучшить Военную Базу до 2-го уровня");
        ru.Add("quest_description_upgrade_branch_5", "Улучшить Пулеметную турель до 2-го уровня");

        ru.Add("quest_description_upgrade_branch_6", "Улучшить Экстрактор до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_7", "Улучшить Хранилище до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_8", "Улучшить Штаб до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_9", "Улучшить Пулемётную турель до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_10", "Улучшить Плазменную турель до 2-го уровня");

        ru.Add("quest_description_upgrade_branch_11", "Улучшить Казармы до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_12", "Улучшить Экстрактор до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_13", "Улучшить Хранилище до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_14", "Улучшить Штаб до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_15", "Улучшить Пулемётную турель до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_16", "Улучшить Плазменную турель до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_17", "Улучшить Ракетную турель до 2-го уровня");

        ru.Add("quest_description_upgrade_branch_18", "Улучшить Зал кланов до 2-го уровня");
        ru.Add("quest_description_upgrade_branch_19", "Улучшить Казармы до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_20", "Улучшить Военную Базу до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_21", "Улучшить Экстрактор до 8-го уровня");
        ru.Add("quest_description_upgrade_branch_22", "Улучшить Хранилище  до 8-го уровня");
        ru.Add("quest_description_upgrade_branch_23", "Улучшить Штаб до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_24", "Улучшить Казармы до 7-го уровня");
        ru.Add("quest_description_upgrade_branch_25", "Улучшить Пулемётную турель до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_26", "Улучшить Плазменную турель  до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_27", "Улучшить Ракетную турель до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_28", "Улучшить Скат до 2-го уровня");
        ru.Add("quest_description_upgrade_branch_29", "Улучшить Лабораторию до 3-го уровня");

        ru.Add("quest_description_upgrade_branch_30", "Улучшить Экстрактор до 10-го уровня");
        ru.Add("quest_description_upgrade_branch_31", "Улучшить Штаб до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_32", "Улучшить Хранилище до 10-го уровня");
        ru.Add("quest_description_upgrade_branch_33", "Улучшить Пулемётную турель до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_34", "Улучшить Плазменную турель до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_35", "Улучшить Ракетную турель до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_36", "Улучшить Скат до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_37", "Улучшить Артиллерийскую турель до 2-го уровня");
        ru.Add("quest_description_upgrade_branch_38", "Улучшить Штаб до 7-го уровня");
        ru.Add("quest_description_upgrade_branch_39", "Улучшить Зал Кланов до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_40", "Улучшить Тайник до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_41", "Улучшить Завод  до 3-го уровня");

        ru.Add("quest_description_upgrade_branch_42", "Улучшить Пулемётную турель до 7-го уровня");
        ru.Add("quest_description_upgrade_branch_43", "Улучшить Плазменную турель до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_44", "Улучшить Ракетную турель до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_45", "Улучшить Скат до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_46", "Улучшить Бластерную установку до 2-го уровня");
        ru.Add("quest_description_upgrade_branch_47", "Улучшить Артиллерийскую турель до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_48", "Улучшить Штаб до 8-го уровня");
        ru.Add("quest_description_upgrade_branch_49", "Улучшить Тайник до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_50", "Улучшить Военную Базу до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_51", "Улучшить Лабораторию до 6-го уровня");

        ru.Add("quest_description_upgrade_branch_52", "Улучшить Пулемётную турель до 8-го уровня");
        ru.Add("quest_description_upgrade_branch_53", "Улучшить Плазменную турель до 7-го уровня");
        ru.Add("quest_description_upgrade_branch_54", "Улучшить Ракетную турель до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_55", "Улучшить Скат до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_56", "Улучшить Артиллерийскую турель до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_57", "Улучшить Бластерную установку до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_58", "Улучшить Протонный генератор до 2-го уровня");
        ru.Add("quest_description_upgrade_branch_59", "Улучшить Штаб до 9-го уровня");
        ru.Add("quest_description_upgrade_branch_60", "Улучшить Лабораторию до 7-го уровня");
        ru.Add("quest_description_upgrade_branch_61", "Улучшить Военную Базу до 7-го уровня");

        ru.Add("quest_description_upgrade_branch_62", "Улучшить Пулемётную турель до 9-го уровня");
        ru.Add("quest_description_upgrade_branch_63", "Улучшить Плазменную турель до 8-го уровня");
        ru.Add("quest_description_upgrade_branch_64", "Улучшить Ракетную турель до 7-го уровня");
        ru.Add("quest_description_upgrade_branch_65", "Улучшить Скат до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_66", "Улучшить Артиллерийскую турель до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_67", "Улучшить Бластерную установку до 4-го уровня");
        ru.Add("quest_description_upgrade_branch_68", "Улучшить Протонный генератор до 3-го уровня");
        ru.Add("quest_description_upgrade_branch_69", "Улучшить Штаб до 10-го уровня");
        ru.Add("quest_description_upgrade_branch_70", "Улучшить Военную Базу до 8-го уровня");
        ru.Add("quest_description_upgrade_branch_71", "Улучшить Зал Кланов до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_72", "Улучшить Стену до 9-го уровня");

        ru.Add("quest_description_upgrade_branch_73", "Улучшить Пулемётную турель до 10-го уровня");
        ru.Add("quest_description_upgrade_branch_74", "Улучшить Плазменную турель до 9-го уровня");
        ru.Add("quest_description_upgrade_branch_75", "Улучшить Ракетную турель до 8-го уровня");
        ru.Add("quest_description_upgrade_branch_76", "Улучшить Скат до 7-го уровня");
        ru.Add("quest_description_upgrade_branch_77", "Улучшить Артиллерийскую турель до 6-го уровня");
        ru.Add("quest_description_upgrade_branch_78", "Улучшить Бластерную установку до 5-го уровня");
        ru.Add("quest_description_upgrade_branch_79", "Улучшить Протонный генератор до 4-го уровня");

        // Many upgrade texts repeat the same sentence under different N. Each repetition is a
        // separate value, so editing one copy does not change the others.
        ru.Add("quest_text_upgrade_branch_1", "Эссенция - кровь нашей экономики. Улучшай Экстракторы чтобы всегда иметь её в достатке.");
        ru.Add("quest_text_upgrade_branch_2", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_3", "Нам нужно больше места для хранения награбленных ресурсов, улучшай хранилища!");
        ru.Add("quest_text_upgrade_branch_4", "Чем больше наши военные базы, тем плотнее наши ряды! ");
        ru.Add("quest_text_upgrade_branch_5", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");

        ru.Add("quest_text_upgrade_branch_6", "Эссенция - кровь нашей экономики. Улучшай Экстракторы чтобы всегда иметь её в достатке.");
        ru.Add("quest_text_upgrade_branch_7", "Нам нужно больше места для хранения награбленных ресурсов, улучшай хранилища!");
        ru.Add("quest_text_upgrade_branch_8", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_9", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_10", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");

        ru.Add("quest_text_upgrade_branch_11", "Враги соорудили непреступные стены? Не беда! Улучшим Казарму и создадим Бомбы! Вражеские стены им нипочем!");
        ru.Add("quest_text_upgrade_branch_12", "Эссенция - кровь нашей экономики. Улучшай Экстракторы чтобы всегда иметь её в достатке.");
        ru.Add("quest_text_upgrade_branch_13", "Нам нужно больше места для хранения награбленных ресурсов, улучшай хранилища!");
        ru.Add("quest_text_upgrade_branch_14", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_15", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_16", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");
        ru.Add("quest_text_upgrade_branch_17", "Взрыв ракет подобен музыке для искушенного вояки. Давай слышать его чаще, улучшай наши Ракетные Турели.");

        ru.Add("quest_text_upgrade_branch_18", "Вступая в Клан, вы получаете безграничные возможности! Не упустите шанс стать лидером!");
        ru.Add("quest_text_upgrade_branch_19", "С медиками твоя армия станет почти бессмертной, улучшай Казарму чтоб заполучить их в свою армию.");
        ru.Add("quest_text_upgrade_branch_20", "Чем больше наши Военные Базы, тем плотнее наши ряды!");
        ru.Add("quest_text_upgrade_branch_21", "Эссенция - кровь нашей экономики. Улучшай Экстракторы чтобы всегда иметь её в достатке.");
        ru.Add("quest_text_upgrade_branch_22", "Мы снова столкнулись с нехваткой места для добытых ресурсов! Давайте решим этот вопрос! Улучшим Хранилище!");
        ru.Add("quest_text_upgrade_branch_23", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_24", "Убийцы названы так, потому что они предпочитают не драться, а убивать. Один удар - на одного врага меньше. Улучши Казарму и получи этих рубак к себе в армию.");
        ru.Add("quest_text_upgrade_branch_25", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_26", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");
        ru.Add("quest_text_upgrade_branch_27", "Взрыв ракет подобен музыке для искушенного вояки. Давай слышать его чаще, улучшай наши Ракетные Турели.");
        ru.Add("quest_text_upgrade_branch_28", "Если враг одет в броню - не беда, скат поможет с этим нам, да да да!");
        ru.Add("quest_text_upgrade_branch_29", "Создай для очкариков более комфортные условия и ты получишь иновационное оружие для своих бойцов.");

        ru.Add("quest_text_upgrade_branch_30", "Эссенция - кровь нашей экономики. Улучшай Экстракторы чтобы всегда иметь её в достатке.");
        ru.Add("quest_text_upgrade_branch_31", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_32", "Нам нужно больше места для хранения награбленных ресурсов, улучшай хранилища!");
        ru.Add("quest_text_upgrade_branch_33", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_34", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");
        ru.Add("quest_text_upgrade_branch_35", "Взрыв ракет подобен музыке для искушенного вояки. Давай слышать его чаще, улучшай наши Ракетные Турели.");
        ru.Add("quest_text_upgrade_branch_36", "Если враг одет в броню - не беда, скат поможет с этим нам, да да да!");
        ru.Add("quest_text_upgrade_branch_37", "Улучши артиллерию и численное преимущество противника не будет для тебя заметным.");
        ru.Add("quest_text_upgrade_branch_38", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу?");
        ru.Add("quest_text_upgrade_branch_39", "Один воин хорошо, а клан - лучше.");
        ru.Add("quest_text_upgrade_branch_40", "Улучшай тайник чтобы у тебя всегда осталась эссенция на чёрный день.");
        ru.Add("quest_text_upgrade_branch_41", "Теперь ты можешь улучшить завод и получить в своё  распоряжение совершенное оружие - БЧР.");

        ru.Add("quest_text_upgrade_branch_42", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_43", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");
        ru.Add("quest_text_upgrade_branch_44", "Взрыв ракет подобен музыке для искушенного вояки. Давай слышать его чаще, улучшай наши Ракетные Турели.");
        ru.Add("quest_text_upgrade_branch_45", "Если враг одет в броню - не беда, скат поможет с этим нам, да да да!");
        ru.Add("quest_text_upgrade_branch_46", "Чем сильнее наша бластерная установка, тем проще ей расплавлять вражескую тяжелую технику.");
        ru.Add("quest_text_upgrade_branch_47", "Улучши артиллерию и численное преимущество противника не будет для тебя заметным.");
        ru.Add("quest_text_upgrade_branch_48", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_49", "Улучшай тайник чтобы у тебя всегда осталась эссенция на чёрный день.");
        ru.Add("quest_text_upgrade_branch_50", "Чем больше наши военные базы, тем плотнее наши ряды! ");
        ru.Add("quest_text_upgrade_branch_51", "Создай для яйцеголовых неженок более комфортные условия и ты получишь более совершенное оружие для своих бойцов.");

        ru.Add("quest_text_upgrade_branch_52", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_53", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");
        ru.Add("quest_text_upgrade_branch_54", "Взрыв ракет подобен музыке для искушенного вояки. Давай слышать его чаще, улучшай наши Ракетные Турели.");
        ru.Add("quest_text_upgrade_branch_55", "Если враг одет в броню - не беда, скат поможет с этим нам, да да да!");
        ru.Add("quest_text_upgrade_branch_56", "Улучши артиллерию и численное преимущество противника не будет для тебя заметным.");
        ru.Add("quest_text_upgrade_branch_57", "Чем сильнее наша бластерная установка, тем проще ей расплавлять вражескую тяжелую технику.");
        ru.Add("quest_text_upgrade_branch_58", "По снаряду каждому врагу, и пускай никто не уйдёт обиженным.");
        ru.Add("quest_text_upgrade_branch_59", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_60", "Создай для яйцеголовых неженок более комфортные условия и ты получишь более совершенное оружие для своих бойцов.");
        ru.Add("quest_text_upgrade_branch_61", "Чем больше наши военные базы, тем плотнее наши ряды! ");

        ru.Add("quest_text_upgrade_branch_62", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_63", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");
        ru.Add("quest_text_upgrade_branch_64", "Взрыв ракет подобен музыке для искушенного вояки. Давай слышать его чаще, улучшай наши Ракетные Турели.");
        ru.Add("quest_text_upgrade_branch_65", "Если враг одет в броню - не беда, скат поможет с этим нам, да да да!");
        ru.Add("quest_text_upgrade_branch_66", "Улучши артиллерию и численное преимущество противника не будет для тебя заметным.");
        ru.Add("quest_text_upgrade_branch_67", "Чем сильнее наша бластерная установка, тем проще ей расплавлять вражескую тяжелую технику.");
        ru.Add("quest_text_upgrade_branch_68", "По снаряду каждому врагу, и пускай никто не уйдёт обиженным.");
        ru.Add("quest_text_upgrade_branch_69", "Продвинутый штаб откроет доступ к новым зданиям и их улучшениям. Мы ведь хотим развивать нашу базу? ");
        ru.Add("quest_text_upgrade_branch_70", "Чем больше наши военные базы, тем плотнее наши ряды! ");
        ru.Add("quest_text_upgrade_branch_71", "Один воин хорошо, а клан - лучше.");
        ru.Add("quest_text_upgrade_branch_72", "Неприступная крепость начинается с первого совершенного куска стены. Что ж, начнём!");

        ru.Add("quest_text_upgrade_branch_73", "Нужно больше дырок во врагах, это работа для пулемётных вышек.");
        ru.Add("quest_text_upgrade_branch_74", "Галлары недостаточно поджарены! Мне нужна золотистая корочка!");
        ru.Add("quest_text_upgrade_branch_75", "Взрыв ракет подобен музыке для искушенного вояки. Давай слышать его чаще, улучшай наши Ракетные Турели.");
        ru.Add("quest_text_upgrade_branch_76", "Если враг одет в броню - не беда, скат поможет с этим нам, да да да!");
        ru.Add("quest_text_upgrade_branch_77", "Улучши артиллерию и численное преимущество противника не будет для тебя заметным.");
        ru.Add("quest_text_upgrade_branch_78", "Чем сильнее наша бластерная установка, тем проще ей расплавлять вражескую тяжелую технику.");
        ru.Add("quest_text_upgrade_branch_79", "По снаряду каждому врагу, и пускай никто не уйдёт обиженным.");

        // Build
        ru.Add("quest_description_build_branch_1", "Построить 2 Экстрактора 1-го уровня");
        ru.Add("quest_description_build_branch_2", "Построить 2 Пулемётных турели 1-го уровня");
        ru.Add("quest_description_build_branch_3", "Построить Зал Кланов");
        ru.Add("quest_description_build_branch_4", "Построить 2 Хранилища 1-го уровня");
        ru.Add("quest_description_build_branch_5", "Построить 20 Стен 1-го уровня");
        ru.Add("quest_description_build_branch_6", "Построить Плазменную Турель");
        ru.Add("quest_description_build_branch_7", "Построить Лабораторию");
        ru.Add("quest_description_build_branch_8", "Построить Ракетную турель");
        ru.Add("quest_description_build_branch_9", "Построить Мину");
        ru.Add("quest_description_build_branch_10", "Построить Тайник");
        ru.Add("quest_description_build_branch_11", "Построить Скат");
        ru.Add("quest_description_build_branch_12", "Построить 2 Пространственных Искажателя");
        ru.Add("quest_description_build_branch_13", "Построить 2 Антигравитационные Ловушки");
        ru.Add("quest_description_build_branch_14", "Иметь 4 Экстракторов 3-го уровня");
        ru.Add("quest_description_build_branch_15", "Иметь 2 Плазменные Турели");
        ru.Add("quest_description_build_branch_16", "Построить Артиллерийскую турель");
        ru.Add("quest_description_build_branch_17", "Построить 2 Мины");
        ru.Add("quest_description_build_branch_18", "Иметь 6 Экстракторов 3-го уровня");
        ru.Add("quest_description_build_branch_19", "Построить Бластерную вышку");
        ru.Add("quest_description_build_branch_20", "Построить 3 Антигравитационные Ловушки");
        ru.Add("quest_description_build_branch_21", "Построить 2 Артиллерийских Турели");
        ru.Add("quest_description_build_branch_22", "Построить 2 Ската");
        ru.Add("quest_description_build_branch_23", "Построить 2 Ракетных Турели");
        ru.Add("quest_description_build_branch_24", "Построить Протонный Генератор");
        ru.Add("quest_description_build_branch_25", "Построить 3 Пространственных Искажателя");
        ru.Add("quest_description_build_branch_26", "Построить 2 Бластерных Вышки");
        ru.Add("quest_description_build_branch_27", "Построить 3 Ракетных Турели");
        ru.Add("quest_description_build_branch_28", "Иметь 3 Плазменные Турели");
        // The double space after the verb is part of the stored value.
        ru.Add("quest_description_build_branch_29", "Иметь  3 Пулемётных Турели 1-го уровня");
        ru.Add("quest_description_build_branch_30", "Построить 3 Ската");
        ru.Add("quest_description_build_branch_31", "Построить 4 Антигравитационные Ловушки");
        ru.Add("quest_description_build_branch_32", "Иметь 3 Хранилища 1-го уровня");
        ru.Add("quest_description_build_branch_33", "Построить 2 Протонных Генератора");
        ru.Add("quest_description_build_branch_34", "Построить 4 Пространственных Искажателя");
        ru.Add("quest_description_build_branch_35", "Иметь 7 Экстракторов 3-го уровня");

        ru.Add("quest_text_build_branch_1", "Два экстрактора - это вдвое больший доход!");
        ru.Add("quest_text_build_branch_2", "База разрастается, стоит защитить её с другой стороны ещё одной пулемётной турелью.");
        ru.Add("quest_text_build_branch_3", "На этой планете высадились и другие поселенцы. Зал Кланов позволит наладить с ними контакт.");
        ru.Add("quest_text_build_branch_4", "Второе хранилище нам не помешает. Нужно же где-то размещать добычу.");
        ru.Add("quest_text_build_branch_5", "Воины ближнего боя, такие как шокеры, не могут перелезть через стену. Попробуй защитить ею свои важные объекты.");
        ru.Add("quest_text_build_branch_6", "Плазма долго заряжается, но стреляет на большое расстояние. Используй её для прикрытия больших участков своей базы!");
        ru.Add("quest_text_build_branch_7", "В лаборатории наши учёные день и ночь трудятся над улучшением нашего вооружения.");
        ru.Add("quest_text_build_branch_8", "Ракетные турели поражают группы противника на большом расстоянии, но имеют слепое пятно. Расставляй их мудро.");
        ru.Add("quest_text_build_branch_9", "Мины подрывают целые группы врагов, прикрывай ими слабые точки своей базы.");
        ru.Add("quest_text_build_branch_10", "Мне кажется, хранилища - слишком явная добыча для воров. Может, лучше спрятать часть Эссенции?");
        ru.Add("quest_text_build_branch_11", "Скат - наша главная защита от бронированных войск. Там, где обычная пушка еле пробивает броню, скат только стреляет сильнее!");
        ru.Add("quest_text_build_branch_12", "Пространственный искажатель уничтожает бронированные войска врага. Используй его мудро.");
        ru.Add("quest_text_build_branch_13", "Антигравитационная ловушка уничтожает любую боевую единицу, забрасывая её на орбиту.");
        ru.Add("quest_text_build_branch_14", "Больше экстракторов - больше Эссенции. Но не забывай её регулярно собирать!");
        ru.Add("quest_text_build_branch_15", "Плазма долго заряжается, но стреляет на большое расстояние. Используй её для прикрытия больших участков своей базы!");
        ru.Add("quest_text_build_branch_16", "Артиллерия недалеко стреляет, но бьёт по группе врагов. Думаю, нам она пригодится...");
        ru.Add("quest_text_build_branch_17", "Мины подрывают целые группы врагов, прикрывай ими слабые точки своей базы.");
        ru.Add("quest_text_build_branch_18", "Больше экстракторов - больше Эссенции. Но не забывай её регулярно собирать!");
        ru.Add("quest_text_build_branch_19", "Каждую секунду луч бластерной вышки поражает противника вдвое сильнее. Используй её против самых мощных бойцов врага!");
        ru.Add("quest_text_build_branch_20", "Антигравитационная ловушка уничтожает любую боевую единицу, забрасывая её на орбиту.");
        ru.Add("quest_text_build_branch_21", "Артиллерия недалеко стреляет, но бьёт по группе врагов. Думаю, нам она пригодится...");
        ru.Add("quest_text_build_branch_22", "Скат - наша главная защита от бронированных войск. Там, где обычная пушка еле пробивает броню, скат только стреляет сильнее!");
        ru.Add("quest_text_build_branch_23", "Ракетные турели поражают группы противника на большом расстоянии, но имеют слепое пятно. Расставляй их мудро.");
        ru.Add("quest_text_build_branch_24", "Протонный генератор уничтожит целые полчища врагов, только следи чтобы они не стояли слишком близко друг к другу.");
        ru.Add("quest_text_build_branch_25", "Пространственный искажательно уничтожает бронированные войска врага. Используй его мудро.");
        ru.Add("quest_text_build_branch_26", "Каждую секунду луч бластерной вышки поражает противника вдвое сильнее. Используй её против самых мощных бойцов врага!");
        ru.Add("quest_text_build_branch_27", "Ракетные турели поражают группы противника на большом расстоянии, но имеют слепое пятно. Расставляй их мудро.");
        ru.Add("quest_text_build_branch_28", "Плазма долго заряжается, но стреляет на большое расстояние. Используй её для прикрытия больших участков своей базы!");
        ru.Add("quest_text_build_branch_29", "База разрастается, стоит защитить её с другой стороны ещё одной пулемётной турелью.");
        ru.Add("quest_text_build_branch_30", "Скат - наша главная защита от бронированных войск. Там, где обычная пушка еле пробивает броню, скат только стреляет сильнее!");
        ru.Add("quest_text_build_branch_31", "Антигравитационная ловушка уничтожает любую боевую единицу, забрасывая её на орбиту.");
        ru.Add("quest_text_build_branch_32", "Постройте третье хранилище чтобы увеличить максимальное количество эсссенции.");
        ru.Add("quest_text_build_branch_33", "Протонный генератор уничтожит целые полчища врагов, только следи чтобы они не стояли слишком близко друг к другу.");
        ru.Add("quest_text_build_branch_34", "Пространственный искажательно уничтожает бронированные войска врага. Используй его мудро.");
        ru.Add("quest_text_build_branch_35", "Больше экстракторов - больше Эссенции. Но не забывай её регулярно собирать!");

        // PVP
        ru.Add("quest_description_pvp_branch_1", "Подготовить 12 Шокеров 1 уровня");
        ru.Add("quest_description_pvp_branch_2", "Подготовить 10 снайперов 1 уровня");
        ru.Add("quest_description_pvp_branch_buy_gold1", "Получить 100 спайса в магазине.");
        ru.Add("quest_description_pvp_branch_buy_relic1", "Купить луч древних в магазине");
        ru.Add("quest_description_pvp_branch_3", "Нанять героя в элитной казарме");
        ru.Add("quest_description_pvp_branch_4", "Подготовить 10 воров 1 уровня");
        ru.Add("quest_description_pvp_branch_5", "Подготовить 4 бомбы 1 уровня");
        ru.Add("quest_description_pvp_branch_6", "Подготовить 10 шокеров 2 уровня");
        ru.Add("quest_description_pvp_branch_7", "Подготовить 10 снайперов 2 уровня");
        ru.Add("quest_description_pvp_branch_8", "Подготовить 10 воров 2 уровня");
        ru.Add("quest_description_pvp_branch_9", "Подготовить 3 химика 1 уровня");
        ru.Add("quest_description_pvp_branch_10", "Подготовить 2 медика 1 уровня");
        ru.Add("quest_description_pvp_branch_11", "Подготовить 3 химика 2 уровня");
        ru.Add("quest_description_pvp_branch_12", "Подготовить 4 бомбы 2 уровня");
        ru.Add("quest_description_pvp_branch_13", "Подготовить 3 дамастора 1 уровня");
        ru.Add("quest_description_pvp_branch_14", "Подготовить 10 шокеров 3 уровня");
        ru.Add("quest_description_pvp_branch_15", "Подготовить 10 снайперов 3 уровня");
        ru.Add("quest_description_pvp_branch_16", "Подготовить 10 воров 3 уровня");
        ru.Add("quest_description_pvp_branch_17", "Подготовить 2 медика 2 уровня");
        ru.Add("quest_description_pvp_branch_18", "Подготовить 2 убийцы 2 уровня");

        ru.Add("quest_description_pvp_branch_19", "Подготовить 10 шокеров 4 уровня");
        ru.Add("quest_description_pvp_branch_20", "Подготовить 10 снайперов 4 уровня");
        ru.Add("quest_description_pvp_branch_21", "Подготовить 10 воров 4 уровня");
        ru.Add("quest_description_pvp_branch_22", "Подготовить 4 бомбы 3 уровня");
        ru.Add("quest_description_pvp_branch_23", "Подготовить 2 убийцы 3 уровня");
        ru.Add("quest_description_pvp_branch_24", "Подготовить 3 химика 3 уровня");
        ru.Add("quest_description_pvp_branch_25", "Подготовить 2 медика 3 уровня");
        ru.Add("quest_description_pvp_branch_26", "Подготовить 2 танка 1 уровня");

        ru.Add("quest_description_pvp_branch_27", "Подготовить 10 шокеров 5 уровня");
        ru.Add("quest_description_pvp_branch_28", "Подготовить 10 снайперов 5 уровня");
        ru.Add("quest_description_pvp_branch_29", "Подготовить 10 воров 5 уровня");
        ru.Add("quest_description_pvp_branch_30", "Подготовить 4 бомбы 4 уровня");
        ru.Add("quest_description_pvp_branch_31", "Подготовить 2 убийцы 4 уровня");
        ru.Add("quest_description_pvp_branch_32", "Подготовить 3 химика 4 уровня");
        ru.Add("quest_description_pvp_branch_33", "Подготовить 2 медика 4 уровня");
        ru.Add("quest_description_pvp_branch_34", "Подготовить 2 танка 3 уровня");
        ru.Add("quest_description_pvp_branch_35", "Подготовить 3 дамастора 3 уровня");
        ru.Add("quest_description_pvp_branch_36", "Подготовить 2 БЧР 1 уровня");

        ru.Add("quest_description_pvp_branch_37", "Подготовить 10 шокеров 6 уровня");
        ru.Add("quest_description_pvp_branch_38", "Подготовить 10 снайперов 6 уровня");
        ru.Add("quest_description_pvp_branch_39", "Подготовить 10 воров 6 уровня");
        ru.Add("quest_description_pvp_branch_40", "Подготовить 4 бомбы 5 уровня");
        ru.Add("quest_description_pvp_branch_41", "Подготовить 2 убийцы 5 уровня");
        ru.Add("quest_description_pvp_branch_42", "Подготовить 3 химика 5 уровня");
        ru.Add("quest_description_pvp_branch_43", "Подготовить 2 танка 4 уровня");
        ru.Add("quest_description_pvp_branch_44", "Подготовить 3 дамастора 5 уровня");
        ru.Add("quest_description_pvp_branch_45", "Подготовить 2 БЧР 3 уровня");

        ru.Add("quest_description_pvp_branch_46", "Подготовить 4 бомбы 6 уровня");
        ru.Add("quest_description_pvp_branch_47", "Подготовить 3 химика 6 уровня");
        ru.Add("quest_description_pvp_branch_48", "Подготовить 4 убийцы 5 уровня");
        ru.Add("quest_description_pvp_branch_49", "Подготовить 3 дамастора 6 уровня");
        ru.Add("quest_description_pvp_branch_50", "Подготовить 2 БЧР 4 уровня");

        // Texts such as the shoker, sniper and thief lines recur under many N. Each is still its
        // own entry.
        ru.Add("quest_text_pvp_branch_1", "Сражения не ждут - пора собирать новый отряд.");
        ru.Add("quest_text_pvp_branch_2", "Построй взвод снайперов для уничтожения противника на расстоянии.");
        ru.Add("quest_text_pvp_branch_buy_gold_1", "Получи 100 спайса в магазине в подарок.");
        ru.Add("quest_text_pvp_branch_buy_relic_1", "Луч древних - мощная реликвия, уничтожающая защиту врага. Купим-ка один!");
        ru.Add("quest_text_pvp_branch_3", "Герои это люди, способные настолько хорошо обращаться со спайсом, что это делает их бессмертными. Нам не помешает один такой. ");
        ru.Add("quest_text_pvp_branch_4", "Воры очень эффективны для кражи ресурсов, нам понадобится один такой отряд.");
        ru.Add("quest_text_pvp_branch_5", "Используй бомбы для уничтожения стен противника.");
        ru.Add("quest_text_pvp_branch_6", "Шокеры - скелет любой армии, они превосходно подходят как для атаки, так и для прикрытия союзников.");
        ru.Add("quest_text_pvp_branch_7", "Построй взвод снайперов для уничтожения противника на расстоянии.");
        ru.Add("quest_text_pvp_branch_8", "Воры очень эффективны для кражи ресурсов, нам понадобится один такой отряд.");
        ru.Add("quest_text_pvp_branch_9", "Химики превосходно подходят для принятия на себя ударов противника.");
        ru.Add("quest_text_pvp_branch_10", "Медики способны вылечить твои войска в самых сложных ситуациях.");
        ru.Add("quest_text_pvp_branch_11", "Химики превосходно подходят для принятия на себя ударов противника.");
        ru.Add("quest_text_pvp_branch_12", "Используй бомбы для уничтожения стен противника.");
        ru.Add("quest_text_pvp_branch_13", "Дамасторы - превосходные стрелки, используй их если нужна огневая поддержка.");

        ru.Add("quest_text_pvp_branch_14", "Шокеры - скелет любой армии, они превосходно подходят как для атаки, так и для прикрытия союзников.");
        ru.Add("quest_text_pvp_branch_15", "Построй взвод снайперов для уничтожения противника на расстоянии.");
        ru.Add("quest_text_pvp_branch_16", "Воры очень эффективны для кражи ресурсов, нам понадобится один такой отряд.");
        ru.Add("quest_text_pvp_branch_17", "Медики способны вылечить твои войска в самых сложных ситуациях.");
        ru.Add("quest_text_pvp_branch_18", "Убийцы созданы для точечного уничтожения войск противника.");
        ru.Add("quest_text_pvp_branch_19", "Шокеры - скелет любой армии, они превосходно подходят как для атаки, так и для прикрытия союзников.");
        ru.Add("quest_text_pvp_branch_20", "Построй взвод снайперов для уничтожения противника на расстоянии.");
        ru.Add("quest_text_pvp_branch_21", "Воры очень эффективны для кражи ресурсов, нам понадобится один такой отряд.");
        ru.Add("quest_text_pvp_branch_22", "Используй бомбы для уничтожения стен противника.");
        ru.Add("quest_text_pvp_branch_23", "Убийцы созданы для точечного уничтожения войск противника.");
        ru.Add("quest_text_pvp_branch_24", "Химики превосходно подходят для принятия на себя ударов противника");
        ru.Add("quest_text_pvp_branch_25", "Медики способны вылечить твои войска в самых сложных ситуациях.");

        ru.Add("quest_text_pvp_branch_26", "Толстая броня танков позволяет выдерживать им огромное количество попаданий, а мощное орудие уничтожает целые группы врагов.");
        ru.Add("quest_text_pvp_branch_27", "Шокеры - скелет любой армии, они превосходно подходят как для атаки, так и для прикрытия союзников.");
        ru.Add("quest_text_pvp_branch_28", "Построй взвод снайперов для уничтожения противника на расстоянии.");
        ru.Add("quest_text_pvp_branch_29", "Воры очень эффективны для кражи ресурсов, нам понадобится один такой отряд.");
        ru.Add("quest_text_pvp_branch_30", "Используй бомбы для уничтожения стен противника.");
        ru.Add("quest_text_pvp_branch_31", "Убийцы созданы для точечного уничтожения войск противника.");
        ru.Add("quest_text_pvp_branch_32", "Химики превосходно подходят для принятия на себя ударов противника");
        ru.Add("quest_text_pvp_branch_33", "Медики способны вылечить твои войска в самых сложных ситуациях.");
        ru.Add("quest_text_pvp_branch_34", "Толстая броня танков позволяет выдерживать им огромное количество попаданий, а мощное орудие уничтожает целые группы врагов.");
        ru.Add("quest_text_pvp_branch_35", "Дамасторы - превосходные стрелки, используй их если нужна огневая поддержка.");
        ru.Add("quest_text_pvp_branch_36", "БЧР - самое совершенное оружие, построй их если хочешь играть по-крупному.");

        ru.Add("quest_text_pvp_branch_37", "Шокеры - скелет любой армии, они превосходно подходят как для атаки, так и для прикрытия союзников.");
        ru.Add("quest_text_pvp_branch_38", "Построй взвод снайперов для уничтожения противника на расстоянии.");
        ru.Add("quest_text_pvp_branch_39", "Воры очень эффективны для кражи ресурсов, нам понадобится один такой отряд.");
        ru.Add("quest_text_pvp_branch_40", "Используй бомбы для уничтожения стен противника.");
        ru.Add("quest_text_pvp_branch_41", "Убийцы созданы для точечного уничтожения войск противника.");
        ru.Add("quest_text_pvp_branch_42", "Химики превосходно подходят для принятия на себя ударов противника");
        ru.Add("quest_text_pvp_branch_43", "Толстая броня танков позволяет выдерживать им огромное количество попаданий, а мощное орудие уничтожает целые группы врагов.");
        ru.Add("quest_text_pvp_branch_44", "Дамасторы - превосходные стрелки, используй их если нужна огневая поддержка.");
        ru.Add("quest_text_pvp_branch_45", "БЧР - самое совершенное оружие, построй их если хочешь играть по-крупному.");

        ru.Add("quest_text_pvp_branch_46", "Используй бомбы для уничтожения стен противника.");
        ru.Add("quest_text_pvp_branch_47", "Химики превосходно подходят для принятия на себя ударов противника");
        ru.Add("quest_text_pvp_branch_48", "Убийцы созданы для точечного уничтожения войск противника.");
        ru.Add("quest_text_pvp_branch_49", "Дамасторы - превосходные стрелки, используй их если нужна огневая поддержка.");
        ru.Add("quest_text_pvp_branch_50", "БЧР - самое совершенное оружие, построй их если хочешь играть по-крупному.");

        // herous
        ru.Add("quest_name_hero1", "Герой");
        ru.Add("quest_name_hero2", "Герой");
        ru.Add("quest_name_hero3", "Герой");
        ru.Add("quest_description_hero1", "Повысить уровень героя до 10");
        ru.Add("quest_description_hero2", "Повысить уровень героя до 30");
        ru.Add("quest_description_hero3", "Повысить уровень героя до 50");
        // reliq
        ru.Add("quest_name_archaeologist1", "Археолог");
        ru.Add("quest_name_archaeologist2", "Археолог");
        ru.Add("quest_name_archaeologist3", "Археолог");
        ru.Add("quest_description_archaeologist1", "Использовать 10 реликвий");
        ru.Add("quest_description_archaeologist2", "Использовать 100 реликвий");
        ru.Add("quest_description_archaeologist3", "Использовать 1000 реликвий");
        // callbacks
        ru.Add ("quest_completed_label", "Задание '{0}' выполнено!");

        // Special QUESTS
        ru.Add ("special_quest_task1", "Установи игру");
        ru.Add ("special_quest_task2", "Пригласи друзей");
        ru.Add ("special_quest_task3", "Вступи в сообщество");
        ru.Add("special_quest_task3_vk", "Вступи в группу");
        ru.Add ("special_quest_task4", "Установи статус");
        ru.Add("special_quest_task4_vk", "Добавь игру в левое меню");
        // The escaped quotes around the button name become straight double quotes in the stored
        // text.
        ru.Add ("special_quest_task5", "Нажми \"Класс\" под игрой");
        ru.Add("special_quest_task5_vk", "Расскажи друзьям");
        ru.Add("special_quest_task6_vk", "Нажми \"Мне нравится\"");
        ru.Add ("special_quest_title", "Подарок!");
        ru.Add ("special_quest_text", "Выполняйте задания и получайте бонусный спайс!");
		// The reward amount is formatted into the end of the button text.
		ru.Add ("special_quest_get_reward", "Забрать {0}");
        
        ru.Add ("notice_message_got_gold", "Вы нашли {0} единиц Спайса");
        // {0} and {1} are both required and are separated by one space in the output.
        ru.Add ("notice_message_got_item", "Вы получили {0} {1}");

		// The duration slot sits before the hour word, so the number is supplied by whoever
		// formats the value.
		ru.Add ("notice_msg_shield_activated", "Щит противника активирован на {0} часов");
        // The value ends with a space after its last word, and that space is stored.
        ru.Add ("notice_quality_changed", "Настройки выставленны на ");
        // facebook
        // Dialog
        ru.Add ("friend_popup_make_gift", "Подарить");
        ru.Add ("friend_popup_ask_help", "Попросить");
        ru.Add ("friend_popup_view_friend", "Навестить");
        ru.Add ("friend_popup_view_clan", "Клан");
        ru.Add ("friend_popup_invite_clan", "Пригласить");
        // The \n puts the bracketed part of the label on a second line.
        ru.Add ("friend_popup_ban", "Забанить\n(Чат)");
        ru.Add ("chat_user_banned", "Пользователь забанен на 1 день.");
        ru.Add ("friend_invite_text", "Звездная Битва в 3D ждет своих Командоров! Скорее заходи в игру!");
        // Both invite messages carry one slot for a player or clan name.
        ru.Add ("popup_invite_clan_message", "Вы пригласили игрока {0} в ваш клан");
        ru.Add ("popup_request_clan_join", "Ваш запрос на присоединение к клану {0} отправлен");
        // FriendList
        ru.Add ("friend_list_dialog_title", "Список друзей");
        // The friend list entries hold plain labels. The waiting label's word also appears under
        // other keys.
        ru.Add ("friend_list_dialog_ask_gift_text", "Попросите друга прислать вам Эссенцию!");
        ru.Add ("friend_list_dialog_friend_asked", "Ожидание");

        // clanIcons Dlg
        ru.Add ("clan_icon_dialog_title", "Выбор символа");
        ru.Add ("clan_icon_dialog_current_icon", "Ваш символ");
        ru.Add ("clan_icon_dialog_select_icon", "Выберите иконку");
        ru.Add ("clan_icon_dialog_select_color1", "Выберите основной цвет");
        ru.Add ("clan_icon_dialog_select_color2", "Выберите второстепенный цвет");
        ru.Add ("clan_icon_dialog_select", "Выбрать");
        // Open Map Dlg
        ru.Add ("open_map_dialog_title", "Получение доступа к базе");
        ru.Add ("open_map_dialog_text", "Ваш транспорт не может достичь этой базы! Друзья могут помочь модернизировать его.");
        ru.Add ("open_map_dialog_request_btn", "Попросить");
        ru.Add ("open_map_friend_list_text", "Ваш транспорт не может добраться до этой базы! Попросите друзей помочь вам улучшить его!");
        ru.Add ("open_map_dialog_request_send_title", "Запрос отправлен");
        ru.Add ("open_map_dialog_request_send_text", "Ожидайте ответ");
        ru.Add ("open_map_dialog_friend_used", "Помощь получена");
        ru.Add ("open_map_dialog_friend_wait", "Ожидание");
        ru.Add ("open_map_dialog_request_sended", "Сегодня вы уже отправляли этот запрос. Попробуйте завтра.");
        // Donate clan hall
        ru.Add ("donate_dialog_title", "Пожертвовать войска");
        // {0} is a count placed before the remaining word. donate_get_item puts the received item
        // at the end.
        ru.Add ("donate_dialog_left", "{0} осталось");
        ru.Add ("donate_get_item", "Вы получили подкрепление - {0}");
        // Clan Info Dlg
		ru.Add ("clan_hall_info_dialog_desc_title", "Все войска:");
		// The tab indentation on these two lines affects only the source, not the stored values.
		ru.Add ("clan_hall_info_dialog_desc", "Вы можете использовать подкрепления как в защите вашей базы, так и в атаке на противника");

        // Battle
        ru.Add ("new_battle_dlg_title", "Ваша база была атакована!");
        ru.Add ("new_battle_dlg_text", "Командир, пока вы отсутствовали, вашу базу атаковали враги.");
        // {0}{1} has nothing between the slots. Formatted with "+" and "15", the text ends in +15.
        ru.Add ("new_battle_dlg_score", "Ваш рейтинг изменился: {0}{1}");
        
        ru.Add ("under_attack_dialog_title", "Ваша база атакована");
        ru.Add ("under_attack_dialog_text", "Атака завершится через:");
        ru.Add ("under_attack_dialog_button", "Обновить");

        // Shield down
        ru.Add ("shield_down_dialog_title", "Снять щит?");
        // The shield-down and start-training dialogs each have title, text, ok and cancel keys.
        // The ok and cancel words repeat values stored elsewhere under other keys.
        ru.Add ("shield_down_dialog_text", "Если вы атакуете, то ваш щит исчезнет. Вы уверены?");
        ru.Add ("shield_down_dialog_ok", "Ок");
        ru.Add ("shield_down_dialog_cancel", "Отмена");

        // start training
        ru.Add ("start_training_dialog_title", "Начать тренировку?");
        ru.Add ("start_training_dialog_text", "Начать тренировочный бой?");
        ru.Add ("start_training_dialog_ok", "Ок");
        ru.Add ("start_training_dialog_cancel", "Отмена");

        // HUD tooltips
        ru.Add ("camera_perspecive", "Перспектива");
        ru.Add ("camera_iso", "Изометрия");
        ru.Add ("tooltip_shields", "Защищает базу от атак");
        ru.Add ("tooltip_shields_buy", "Купить щит");
        ru.Add ("tooltip_workers", "Количество свободных рабочих");
        ru.Add ("tooltip_workers_buy", "Купить рабочего");
        // The experience tooltip is just two slots joined by a slash. tooltip_needed_xp below
        // places its amount and level in one sentence.
        ru.Add ("tooltip_exp", "{0}/{1}");
        ru.Add ("tooltip_needed_xp", "Осталось {0} опыта до уровня {1}");
        ru.Add ("tooltip_money", "Количество Эссенции");
        ru.Add ("tooltip_money_buy", "Купить Эссенцию");
        ru.Add ("tooltip_gold", "Количество Спайса");
        ru.Add ("tooltip_gold_buy", "Купить Спайс");
        ru.Add ("tooltip_capacity", "Вместимость войск");
        ru.Add ("tooltip_achievments", "Достижения");
        ru.Add ("tooltip_messages", "Сообщения и логи");
        ru.Add ("tooltip_top", "Рейтинг");
        ru.Add ("tooltip_military_raiting", "Твой военный рейтинг");
        ru.Add ("tooltip_tournament", "Турнир");
		ru.Add ("tooltip_fullscreen", "На полный экран");
        ru.Add ("tooltip_windowed", "Оконный режим");
        ru.Add ("tooltip_settings", "Настройки");
        ru.Add ("tooltip_zoomout", "Отдалить");
        ru.Add ("tooltip_zoomin", "Приблизить");
        ru.Add ("tooltip_music", "Музыка");
        ru.Add ("tooltip_sounds", "Звуки");
		ru.Add ("tooltip_color", "Цвет базы");
        ru.Add ("tooltip_quality_up", "Повысить качество");
        ru.Add ("tooltip_quality_down", "Понизить качество");
        ru.Add ("tooltip_camera", "Выбор камеры");
        ru.Add ("tooltip_chat", "Чат");
        ru.Add ("tooltip_inventory", "Инвентарь");
        ru.Add ("tooltip_events", "События");
        ru.Add ("add_friend_tooltip", "Добавить друга");
        ru.Add ("chat_call_help", "Пожертвуйте войска");
        // Long connection
        ru.Add ("offline_title", "Перезагрузите игру");
        // Each \n becomes a stored newline that splits the message into lines.
        ru.Add ("offline_text", "Вы слишком долго отсутствовали!\nПерезапустите игру и продолжайте бой!");
        ru.Add ("offline_button", "Перезапустить");
        // Connection error
        ru.Add ("connection_error_title", "Проблемы с соединением");
        ru.Add ("connection_error_text", "У вас проблемы с соединением.\nПерезапустите игру и продолжайте бой!");
        ru.Add ("connection_error_button", "Продолжайте игру");
        // Preloader error
        ru.Add ("preloader_connection_error_text", "Не удалось установить соединение с игровым сервером.");
        ru.Add ("preloader_connection_error_button", "Попробовать ещё");

        // Each slot is followed by a unit abbreviation. Formatted with 512 and 2048, both numbers
        // appear with the unit after each.
        ru.Add("preloader_progress_bar_text", "{0} Кб / {1} Кб");
        
        // Seed error
        ru.Add ("seed_error_title", "Двойное соединение");
        ru.Add ("seed_error_text", "Вашу базу загрузил кто-то ещё! Проверьте - возможно игра запущена в двух окнах.");
        // The _mobile variant is a separate key with its own wording. Neither variant falls back
        // to the other.
        ru.Add("seed_error_text_mobile", "Вашу базу загрузил кто-то ещё! Проверьте - возможно игра запущена на двух устройствах.");

        // Factory error
        ru.Add ("quest_factory_busy_hint_text", "Для улучшения очередь производства должна быть пуста");

        // Tips
        ru.Add("preloader_tip1", "Обратите внимание на уборку территории. Уничтожение лишних объектов принесет вам дополнительный Спайс.");
        ru.Add("preloader_tip2", "Во время нападения, грабёж эссенции происходит при атаке по экстракторам и хранилищам.");
        ru.Add("preloader_tip3", "Вы можете получать дополнительные войска в качестве подмоги от своего клана.");
        ru.Add("preloader_tip4", "Вы можете оставлять часть своих войск в защите для укрепления обороны своей базы.");
        ru.Add("preloader_tip5", "Вы можете улучшать параметры своего героя с помощью Силы Древних.");
        ru.Add("preloader_tip6", "Проходя миссию одиночной кампании на 100%, вы гарантировано получаете реликвию.");
        ru.Add("preloader_tip7", "Войска, оставленные в защите, способны проходить сквозь стены, но не используют способности.");
        ru.Add("preloader_tip_label", "Совет: ");

        // Base item
        ru.Add("barrack_production_stopped", "Остановлено");

        // This is a verbatim @ literal. The line breaks right after the opening quote and right
        // before the closing quote are stored, so the value starts and ends with a newline. Inside
        // it, "" stands for one double-quote character and backslashes are not escapes. The stored
        // newlines follow the source file's line endings, and any indentation added to these lines
        // would become part of the value.
        ru.Add ("story_text", @"
С момента первых космических путешествий прошли тысячи лет. Позади открытие Эссенции, первое столкновение с Галларами и обнаружение Спайса. Вселенной грозит полное уничтожение, если Галлары станут обладателями огромного количества Спайса, найденного в галлактике ""Ламалия"". С помощю Спайса, они хотят создать Временную петлю, которая перенесет их Расу в молодую Вселенную, незадолго после ее рождения. Таким образом, они уничтожат Древних и людей еще в самом начале их развития и станут новыми Полубогами. Люди не могут позволиь этому свершиться! Вы - Коммандор Межгалактического Флота - вы избраны советом старейшин Земли для решающей битвы за Вселенную.  Мы отправимся в галлактику ""Ламалия"" и дадим отпор вторжению самой могущественной армии Галларов, а также бесчисленным армиям мародеров-людей, стремящихся завладеть запасом Спайса.
");
        ru.Add ("notification_gift", "Вам прислали подарок!");
       
        
        // notifications
        ru.Add ("notification_unit_upgrade_finish", "%s улучшен. Его навыки стали эффективнее!");
        ru.Add ("notification_building_finish", "Рабочие освободились! Пора строить!");
        ru.Add ("notification_produce_finish", "Ваши войска готовы к бою");
        ru.Add ("notification_attacked", "Командир! На вашу базу напали! Время мести!");

        // Game update
        ru.Add ("game_updated_title", "Игра обновлена!");
        // game_updated_text_mobile and game_updated_text are separate keys with different
        // instructions, and only the mobile variant has a matching button key.
        ru.Add ("game_updated_text_mobile", "Для игры необходимо установить новое обновление");
        ru.Add ("game_updated_text", "Пожалуйста перезапустите игру.");
        ru.Add ("game_updated_button_mobile", "Обновить");

        ru.Add("alert_title", "Внимание");
        // Two slots name the current clan and the target clan. Formatted with "A" and "B", A
        // appears in the first clause and B in the question.
        ru.Add("changle_clan_alert_text", "Вы уже состоите в клане {0}. Вы действительно желаете покинуть свой клан и присоединиться к клану {1} ?");
        ru.Add("changle_clan_master_alert_text", "Вы являетесь лидером и не можете вступить в другой клан.");
        ru.Add("clan_accept_invite_no_right", "Вы не можете выполнить эту операцию т.к. не являетесь лидером клана.");
        ru.Add("member_has_no_rights", "У вас недостаточно прав для совершения этого действия.");
        ru.Add("user_excluded_from_clan", "Пользователь не состоит в вашем клане.");
        ru.Add("you_were_excluded_from_clan", "Вас исключили из клана.");
        ru.Add("first_exclude_clan_members", "Сначала исключите всех членов клана.");
        // The slot comes first, followed by an upper-case word.
        ru.Add("gold_bonus_price", "{0} БОНУС");
        ru.Add("hack_text", "Обнаружена попытка взлома.");

        // BAN
        ru.Add ("ban_dialog_title", "Блокировка");
        // The \n separates the block notice from the countdown label.
        ru.Add ("ban_dialog_text", "Ваша база заблокирована.\nДо снятия блока:");


        // Turniry
        ru.Add ("no_clan_text", "Для вступления в клан вам необходимо построить Зал кланов");
        // A bracket tag, then escaped quotes around {0}: the tournament name appears in straight
        // double quotes after the tag.
        ru.Add ("tournament_dialog_title", "Турнир [c1f7fa]\"{0}\"");
        ru.Add ("tournament_dialog_condition_title", "Условия:");
        ru.Add ("tournament_dialog_end_time_text", "Турнир заканчивается через [ffffff]{0}");
        ru.Add ("tournament_dialog_end_text", "Турнир завершен!");
        ru.Add ("tournament_dialog_prize", "Призы:");
        // This message has three slots, for place, tournament name and amount. Every argument is
        // required for formatting to succeed.
        ru.Add ("inbox_tournament_win_text", "Поздравляем! Вы получили {0} место в турнире \"{1}\" и получаете {2} Спайса!");
        ru.Add("inbox_clan_tournament_win_text", "Ваш клан получил {0} место в турнире! Вы получили приз в сумме {1} Спайса!");
        ru.Add ("inbox_tournament_win_accept", "Получить награду");

        // BattleGround
        ru.Add ("tournament_1_name", "Разрушители");
        ru.Add ("tournament_3_name", "Полководец");
        ru.Add ("tournament_4_name", "Мародер");
        ru.Add("tournament_5_name", "Стратег");
        ru.Add ("tournament_1_desc", "Засчитывается только победа в сражении с другими игроками.\n\nРейтинг обновляется один раз в 10 минут.");
        ru.Add ("tournament_3_desc", "Победителем станет полководец, имеющий самый высокий рейтинг на момент окончания турнира.\n\nРейтинг обновляется один раз в 10 минут.");
        ru.Add ("tournament_4_desc", "Засчитывается Эссенция в боях против других игроков.\n\nРейтинг обновляется один раз в 10 минут.");
        ru.Add("tournament_5_desc", "Побеждайте достойных соперников для получения очков турнира. Количество очков зависит от штаба соперника и набранных звёзд. Очки обновляются раз в 10 минут.");
                   
        ru.Add ("clan_tournament_header_title", "Проходит Турнир Кланов");
        ru.Add ("clan_tournament_header_description", "Призы делятся между членами клана пропорционально их вкладу\nРейтинг обновляется один раз в 10 минут");
        ru.Add ("clan_tournament_header_information", "Рейтинг рассчитывается таким образом:");
        // The percent sign after {0} is literal, and {1} sits later in the sentence. Formatted
        // with 60 and "1-5", the share and the places both appear.
        ru.Add ("clan_tournament_header_contribution_calculation", "{0}% - из рейтинга игроков, занимающих {1} места в топе клана");

        ru.Add("clan_tournament_inbox_win_message", "Ваш клан получил {0} место в турнире! Вы получили приз в сумме {1} Спайса");


        // LevelUp Dialog
        ru.Add("levelup_dialog_reward", "НАГРАДА:");
		ru.Add("levelup_dialog_share", "Поделиться");
		ru.Add("levelup_dialog_no_share", "Спасибо!");

        // Clan Chat
        ru.Add("chat_hide", "Скрыть");
        ru.Add("chat_claim", "Пожаловаться");
        ru.Add("chat_send", "Отправить");
        ru.Add("chat_input_here", "Текст");
        // The duration in this confirmation is literal text, not a slot.
        ru.Add("chat_hide_confirm", "Вы действительно хотите скрыть все сообщения этого игрока на 1 час?");
        ru.Add("chat_claim_title", "Благодарим за сотрудничество");
        ru.Add("chat_claim_text", "Вы отправили анонимную жалобу на игрока {0}. В ближайшее время администрация рассмотрит её.");

        ru.Add("chat_banned_title", "Предупреждение");
        ru.Add("chat_banned_text", "Вы лишились права писать в общем чате до {0}");
        ru.Add("chat_ban_reason_text", "Причина:");
        // The chat_ban_reason keys are numbered from 0 to 4, while most numbered families here
        // start at 1.
        ru.Add ("chat_ban_reason0", "нецензурная лексика");
        ru.Add ("chat_ban_reason1", "оскорбление игрока");
        ru.Add("chat_ban_reason2", "расистские, нацистские или сексистские высказывания");
		ru.Add ("chat_ban_reason3", "оскорбление чувств верующих");
		ru.Add ("chat_ban_reason4", "мультипостинг");

        // Settings menu
        ru.Add("disable_shield_name", "Отключить щит");
        // The \n breaks the tip after its first clause.
        ru.Add("disable_shield_tip", "Если эта опция включена, ваша база\nне будет защищена щитом после поражений.");

        // Daily bonus
        ru.Add("daily_bonus_dlg_timeBonus_tab", "ЕЖЕДНЕВНЫЙ БОНУС");
        ru.Add("daily_bonus_dlg_dailyBonus_tab", "ВРЕМЕННОЙ БОНУС");
        ru.Add("daily_bonus_dlg_tip", "Возвращайтесь завтра за новыми бонусами.");
        ru.Add("daily_bonus_dlg_ok_btn", "Спасибо");
        // day and nextdays each take a day number in {0}. The second value adds a phrase after it.
        ru.Add("daily_bonus_dlg_day", "День {0}");
        ru.Add("daily_bonus_dlg_nextdays", "День {0} и последующие дни");

        // Clan speed up
        ru.Add("clan_hall_speedup_help_title", "Нужна поддержка ?");
        ru.Add("clan_hall_speedup_help_text", "Вам срочно нужна помощь ваших соклановцев ? Включите S.O.S за спайс.");

        // Error windows
        ru.Add("error_title", "Ошибка");
        // The \n\n leaves a blank line between the apology and the restart instruction.
        ru.Add("error_text", "Приносим свои извинения, произошла ошибка.\n\nНеобходимо перезагрузить игру. Спасибо за понимание.");
        ru.Add("error_refresh", "Обновить");

        // extractor boost
        ru.Add("extractor_boost_title", "Ускорить добычу!");
        // The multiplier and duration in both boost questions are literal text.
        ru.Add("extractor_boost_text", "Ускорить добычу Эссенции в два раза на 1 день?");
        ru.Add("barracks_boost_title", "Ускорить производство!");
        ru.Add("barracks_boost_text", "Ускорить производство войск в два раза на 1 день?");
        
        // Clan top
        ru.Add("clan_top_place1", "Золотая медаль");
        ru.Add("clan_top_place2", "Серебряная медаль");
        ru.Add("clan_top_place3", "Бронзовая медаль");

        // relic info window
        ru.Add("scroll_info_window_use", "Использовать");
        ru.Add("scroll_info_window_title", "Описание реликвии");

        // replay
        ru.Add("replay_btn", "Запись");
        ru.Add("replay_title", "Повтор завершится через:");
        ru.Add("replay_rewind_btn", "Повтор");
        ru.Add("replay_home_btn", "Домой");

        // replay error
        ru.Add("replay_version_error_title", "Ошибка");
        ru.Add("replay_version_error_text", "Невозможно воспроизвести повтор.");
        
        // relict dlg
        ru.Add("skill_distance", "Площадь");
        ru.Add("skill_effect_amount", "Эффект");
        ru.Add("skill_effect_duration", "Время");
        ru.Add("scroll_tooltip_area", "Площадь:");
        ru.Add("scroll_tooltip_effect", "Эффект:");
        ru.Add("scroll_tooltip_duration", "Время:");
        ru.Add("scroll_tooltip_damage", "Урон:");
        // This value begins with a space, which is kept in the stored text.
        ru.Add("scroll_tooltip_per_seconds", " в сек.");
        // The scroll_tooltip_field_ values are lower-case nouns, unlike the capitalized labels
        // above them.
        ru.Add("scroll_tooltip_field_armor", "защита");
        ru.Add("scroll_tooltip_field_damage", "атака");
        ru.Add("scroll_tooltip_field_speed", "скорость");
        ru.Add("scroll_tooltip_field_attack_rate", "скорость атаки");
        ru.Add("scroll_tooltip_field_agr_radius", "видимость");
        ru.Add("scroll_tooltip_field_all", "характеристики");

        // inventory no space
        ru.Add("inventory_no_space_dialog_title", "Недостаточно места!");
        ru.Add("inventory_no_space_dialog_pick_up", "Вы подобрали");
        // The two no-space messages are distinct keys for the expandable case and the maximum-size
        // case.
        ru.Add("inventory_no_space_dialog_need_buy_inventory", "У вас недостаточно места в инвентаре! Вы хотите расширить свой инвентарь?");
        ru.Add("inventory_no_space_dialog_max_size", "У вас недостаточно места в инвентаре и больше нет доступных расширений.");       

        // Mobile menu
        ru.Add("mobile_menu_button", "Меню");
        
        // common
        ru.Add("resource_money", "Эссенция");
        ru.Add("resource_gold", "Спайс");
        ru.Add("resource_rating", "Рейтинг");
        ru.Add("resource_experience", "Опыт");
        ru.Add("tournament_points", "Турнирные очки");

        // Workers offer dialog
        ru.Add("workers_dialog_title", "Акция");
        // The discount figure appears as literal text both here and in the next value.
        ru.Add("workers_dialog_discount", "33% СКИДКА!!!");
        ru.Add("workers_dialog_text", "Все строители заняты? Купи ещё одного со скидкой в 33%!");
        ru.Add("workers_dialog_text2", "Акция кончится через:");

        // Attack soldiers dialog
        ru.Add("dialog_attack_soldiers_hint", "Для этого боя нам стоит нанять все доступные нам войска.");
        ru.Add("dialog_attack_soldiers_retreat_title", "Войска в защите");
        ru.Add("dialog_attack_soldiers_retreat", "Хотите ли вы отозвать все войска из защиты?");

        // Request clan help
        ru.Add("clan_help_dialog_title", "Запрос подмоги");
        ru.Add("clan_help_dialog_cancel", "Отменить");
        ru.Add("clan_help_dialog_send", "Отправить");

        // Game update alert
        ru.Add("game_update_title", "Обновление");
        // The time span in this notice is literal text.
        ru.Add("game_update_text", "Игра будет обновлена в течение 10 минут. Просим вас не заходить в бой во избежание неполадок.");
        
        // settings menu
        ru.Add("text_on", "Вкл");
        ru.Add("text_off", "Выкл");
        ru.Add("settings_menu_swith", "Перекл");

        ru.Add("settings_menu_music", "Музыка");
        ru.Add("settings_menu_audio", "Звуки");
        ru.Add("settings_menu_dmg", "Урон");
        ru.Add("settings_menu_cam", "Камера");
		ru.Add("settings_menu_fb", "Facebook");
        // These values are service names left in Latin letters. The three keys after them do not
        // share the settings_menu_ prefix, so each must be looked up exactly as written.
        ru.Add("settings_menu_gpg", "GooglePlay");
        ru.Add("setting_menu_gc", "Game Center");
        ru.Add("settings_menu_lang", "Язык");
		ru.Add("settings_menu_color", "Цвет базы");
        ru.Add("settiong_menu_integration_on", "Подключено");
        ru.Add("settiong_menu_integration_off", "Подключить");
        ru.Add("color_pick_dialog_ok", "Ок");

        // settings menu
        ru.Add("settings_menu_additional_texts", "Если у вас возникли проблемы с игрой, прочитайте ЧаВо или обратитесь в техподдержку:");
        ru.Add("settings_menu_faq", "ЧаВо");
        ru.Add("settings_menu_help", "Поддержка");
        ru.Add("settings_menu_title", "Настройки");
        ru.Add("settings_menu_color_choose", "Выбрать");
        ru.Add("settings_menu_color_pick", "Выбор цвета базы");


        ru.Add("mobile_menu_settings_label", "Настройки");
        ru.Add("mobile_menu_tops_label", "Лучшие");
        ru.Add("mobile_menu_rating_label", "Рейтинг");
        ru.Add("mobile_menu_log_label", "Логи");
        ru.Add("mobile_menu_achievments_label", "Достижения");
        ru.Add("mobile_menu_title", "Меню");


        // SENDING GIFTS
        ru.Add("make_gift", "Подарить");
        ru.Add("gift_dialog_title", "Выберите подарок!");
        // The gift amounts are literal text in the values and, for some, in the keys as well.
        ru.Add("gift_10000_title", "10000 Эссенции");
        ru.Add("gift_5000_title", "5000 Эссенции");
        ru.Add("gift_spice_title", "1 Спайс");
        ru.Add("gift_3spice_title", "3 Спайса");
        ru.Add("gift_buff_relic_title", "Случайная реликвия");
        ru.Add("gift_attack_relic_title", "Реликвия атаки");
        ru.Add("gift_money_title", "Эссенция");
        ru.Add("gift_lock_text", "Закончились");

        // The item name is formatted in ahead of the rest of the sentence.
        ru.Add("item_is_put_into_inventory", "{0} положен в инвентарь");

        // turret_suppression_desc is added before its name key. Order has no effect in a
        // Hashtable.
        ru.Add("turret_suppression_desc", "Останавливает на время работу башен");
        ru.Add("turret_suppression_scroll", "Подавление");

        // Integration change
        ru.Add("integration_change_title", "СИНХРОНИЗАЦИЯ");
        // Each of these three texts carries one {0} slot inside the sentence. The
        // integration_type_ values below are short service names.
        ru.Add("integration_change_simple", "На выбранном {0} аккаунте уже есть военная база, хотите загрузить её вместо текущей?");
        ru.Add("integration_change_simple_delete", "Внимание! Эта база не привязана к {0}, вы хотите заменить её на базу с вашего аккаунта?");
        ru.Add("integration_change_simple_new_game", "На этом {0} аккаунте еще нет военной базы.Вы хотите начать новую игру или продолжить старую?");
        ru.Add("integration_user_level", "Уровень:");
        ru.Add("integration_base_level", "Штаб:");
        ru.Add("integration_base_will_delete", "БУДЕТ УДАЛЕНА!");
        ru.Add("integration_change_accept", "Загрузить новую");
        ru.Add("integration_change_reject", "Оставить текущую");
        ru.Add("integration_change_accept_will_delete", "Заменить");
        ru.Add("integration_change_reject_will_delete", "Оставить текущую");
        ru.Add("integration_change_accept_new_game", "Новая игра");
        ru.Add("integration_change_reject_new_game", "Продолжить");
        ru.Add("integration_type_gpg", "Google Play");
        ru.Add("integration_type_gc", "Game Center");
        ru.Add("integration_type_od", "Одноклассники");

        ru.Add("color_pick_colors", "Стандартные цвета:");
        ru.Add("color_pick_prem_colors", "Премиальные цвета:");


        // Unit upgrade dialog
        ru.Add("unit_upgrade_dialog_upgrade_text", "Улучшается:");
        // Two slots, with the level word between them. Both arguments are needed.
        ru.Add("unit_upgrade_dialog_upgrade_value", "{0} уровень {1}");
        ru.Add("unit_upgrade_dialog_busy", "Лаборатория уже занята улучшением.");
        ru.Add("unit_upgrade_dialog_max_level", "Максимум");

        // trap sum
        ru.Add("trap_info_unit_capacity_sum", "Максимальная ёмкость:");
        
        ru.Add("hazardous_tranquilizers", "Опасные транквилизаторы");
        ru.Add("hazardous_tranquilizers_desc", "Шокерам введены транквилизаторы, которые максимально увеличивают их боевые способности. Но препарат на стадии эксперимента и пока сильно истощает организм бойца.");
        ru.Add("advanced_aim", "Система прицеливания");
        ru.Add("advanced_aim_desc", "Что главное в работе снайпера? Меткость! Используйте эту способность и ваши бойцы будут обладать орлиным зрением!");

        // Three slots, {0}, {1} and {2}, sit in one sentence. A missing argument makes
        // String.Format throw FormatException.
        ru.Add("cancel_button_upper_text", "Доступно ещё {0} {1} из {2} на этом уровне");

        // навыки
        ru.Add("shotgun", "Дробовик");
        ru.Add("shotgun_desc", "Винтовка Снайпера заменена на Дробовик. Теперь они способны наносить значительный урон по площади в ближнем бою.");
        ru.Add("emergency_response_system", "Система экстренного реагирования");
        ru.Add("emergency_response_system_desc", "В критической ситуации у Химика активизируется экстренная защита, которая делает его фактически неуязвимым.");
        ru.Add("pulsed_healing_system", "Импульсная система лечения");
        ru.Add("pulsed_healing_system_desc", "Лечащий генератор Медика заменен на Импульсный. Он позволяет более эффективно лечить союзников но на меньшем расстоянии.");
        ru.Add("sapper_nanorobots", "Саперные нано Роботы");
        ru.Add("sapper_nanorobots_desc", "Рой маленьких нанороботов, витающих вокруг Бомбы, уничтожает любые ловушки, которые попадают в поле их досягаемости.");
        ru.Add("hazardous_chemicals", "Опасные химикаты");
        ru.Add("hazardous_chemicals_desc", "К сожалению, химия опасная наука, но она опасна и для врага! Эти химикаты разъедают всё, к чему прикасаются, и только костюмы Химиков к ним невосприимчивы. Осторожно, наносит урон союзникам!");
		ru.Add("holographic_disguise", "Голлографическая маскировка");
        ru.Add("mass_regeneration", "Массовое восстановление");
        ru.Add("mass_regeneration_desc", "Эта экипировка позволит Медикам лечить большие группы союзников одновременно.");
        // holographic_disguise_desc is added after the mass_regeneration pair. Name and
        // description are matched by key, not by being next to each other.
        ru.Add("holographic_disguise_desc", "Ваши Шокеры - профи маскировки! Используйте ее и противник не сможет атаковать бойцов некоторое время.");
        ru.Add("wave_shifters", "Волновой сместитель");
        ru.Add("wave_shifters_desc", "Это устройство мешает противнику попасть по Вору, однако значительно уменьшает его жизненные показатели.");
        ru.Add("howitzer_gun", "Гаубичная пушка");
        ru.Add("howitzer_gun_desc", "Танкам вовсе не обязательно перемещаться по полю боя для достижения максимальной эффективности атаки. Доверьтесь этим ребятам и они уничтожат все что находится в их поле зрения.");
        ru.Add("bomber_jet_engine", "Реактивный двигатель");
        ru.Add("bomber_jet_engine_desc", "Реактивному двигателю необходимо некоторое время для активации. Но он значительно увеличивает скорость ваших бомб.");
        ru.Add("blocking_rockets", "Блокирующие снаряды");
        ru.Add("blocking_rockets_desc", "Каждое попадание такого снаряда уменьшает скорость атаки противника.");
        ru.Add("pain_collector", "Похититель силы");
        ru.Add("pain_collector_desc", "Убийцам вживлен имплантант, благодаря которому они способны частично поглощать память поврежденного врага, тем самым перенимая его боевые способности.");
		ru.Add("resonance_drills", "Резонансные дрели");
        ru.Add("resonance_drills_desc", "Воры используют эти дрели для того что бы быстро добраться к Экстракторам.");
		// resonance_drills_help is an extra label key that belongs to the drills skill and sits
		// between its name and description entries.
		ru.Add("resonance_drills_help", "Урон по стенам:");
        ru.Add("mental_suppression_system", "Система психического подавления");
        ru.Add("mental_suppression_system_desc", "Уникальная особенность, которая обращает врага в союзника! Пожалуй, самая гуманная атака, доступная вашим войскам. И очень эффективная!");
        ru.Add("group_attack_system", "Система группового огня");
        ru.Add("group_attack_system_desc", "Ваши Снайперы - настоящие боевые товарищи! Они действуют как единый организм, тем самым, увеличивая свою огневую мощь!");
        

        ru.Add("select_skill_dialog_ready", "ГОТОВО");
        ru.Add("select_skill_dialog_title", "ВЫБОР УМЕНИЙ");
        ru.Add("select_skill_dialog_countdown", "Битва начнется через:");
        ru.Add("select_skills", "Выбрать умения");
        
        
        // pve миссии
        ru.Add("quest_text_pvp_branch_51", "Безжалостно уничтожайте врага!");
        ru.Add("quest_description_pvp_branch_51", "Пройти миссию \"Место для жизни\"");
        ru.Add("quest_text_pvp_branch_52", "Настало время стереть их с лица земли!");
        ru.Add("quest_description_pvp_branch_52", "Пройти миссию \"Лучшая защита\"");
        ru.Add("quest_text_pvp_branch_53", "Химики способны отражать самые изощренные атаки противника!");
        ru.Add("quest_description_pvp_branch_53", "Пройти миссию \"Все на одного\"");
        ru.Add("quest_text_pvp_branch_54", "Очередная проверка на прочность! Покажи всем сталь своего характера!");
        ru.Add("quest_description_pvp_branch_54", "Пройти миссию \"Преступники\"");
        ru.Add("quest_text_pvp_branch_55", "Что если попробовать атаковать Снайперами? Эти ребята далеко не промах.");
        ru.Add("quest_description_pvp_branch_55", "Пройти миссию \"На абордаж\"");
        ru.Add("quest_text_pvp_branch_56", "Мое настроение соответствует фатальным разрушениям! Сотрем с лица планеты этих созданий!");
        ru.Add("quest_description_pvp_branch_56", "Пройти миссию \"Великий стратег\"");
        ru.Add("quest_text_pvp_branch_57", "По моему противник не подозревает о том, что такое химическая защита! Отличный шанс для атаки!");
        ru.Add("quest_description_pvp_branch_57", "Пройти миссию \"Сухопутные крысы\"");
        ru.Add("quest_text_pvp_branch_58", "По моему эти ребята совсем не соображают в том, что такое оборона! Да мы способны моментально разнести их Базу в щепки!");
        ru.Add("quest_description_pvp_branch_58", "Пройти миссию \"Воссоединение\"");
        ru.Add("quest_text_pvp_branch_59", "А вот такая атака уже интересней! Есть чем заняться! Выглядит как вызов!");
        ru.Add("quest_description_pvp_branch_59", "Пройти миссию \"Архимаг\"");
        ru.Add("quest_text_pvp_branch_60", "Безжалостно уничтожайте врага!");
        ru.Add("quest_description_pvp_branch_60", "Пройти миссию \"Место для жизни\"");
                            
        // апгрейды
        ru.Add("quest_text_upgrade_branch_80", "Вы удивитесь насколько эффективней станет ваша атака, если вы используете Снайперов! Теперь вам доступен не только ближний бой!");
        // The upgrade branch continues with numbers 80 to 82, each a text and description pair.
        ru.Add("quest_description_upgrade_branch_80", "Улучшить казарму до 2 уровня");
        ru.Add("quest_text_upgrade_branch_81", "Войска пора пополнить симпатичными девочками! К тому же они способны заполучить значительное количество Эссенции!");
        ru.Add("quest_description_upgrade_branch_81", "Улучшить казарму до 3 уровня");
        ru.Add("quest_text_upgrade_branch_82", "Улучшение Завода позволит вам значительно улучшить свою армию! Попробуйте - это действительно работает!");
        ru.Add("quest_description_upgrade_branch_82", "Улучшить Завод до 2-го уровня");
         
        // стройка
        ru.Add("quest_text_build_branch_36", "Вы не представляете, какими возможностями способны обладать! Просто постройте Завод!");
        ru.Add("quest_description_build_branch_36", "Построить Завод");
       
        // агрессивные стройка и атака
        ru.Add("quest_text_pvp_branch_64", "Настало время попробовать себя в бою с другими командорами!");
        ru.Add("quest_description_pvp_branch_64", "Напасть на другого коммандора.");
        ru.Add("quest_text_build_branch_37", "Одной Казармы недостаточно, построй вторую!");
        ru.Add("quest_description_build_branch_37", "Построить 2 казармы 1-го уровня");


		// Меню события
		ru.Add("events_dialog_title", "СОБЫТИЕ");
        ru.Add("events_dialog_time_left", "До конца акции осталось");

        // настройки в новом стиле
        ru.Add("od_status_text", "Присоединяйся к Звездной Битве! Командуй своей армией и уничтожай базы противника в настоящих 3D сражениях!");

        // EVENTS
        // 1 Неделя героев
        ru.Add("heroweek", "Неделя героев");
        ru.Add("heroweek_desc", "Герои получают двойной опыт");
        // 2 Изобилие реликвий
        ru.Add("relic_abundance", "Изобилие Реликвий");
        ru.Add("relic_abundance_desc", "Реликвии выпадают на 100% чаще");
        // 3 Нестабильность времени
        ru.Add("temp_instability", "Буря времени");
        ru.Add("temp_instability_desc", "Обмен спайса на время на 50% выгодней");

        // 4 Спец. предложение
        ru.Add("specialoffers", "Особое предложение");
        ru.Add("specialoffers_desc", "Командор, на планету высадился караван космических торговцев, у них просто фантастические цены на Спайс. Поспешите, они не задержатся здесь надолго!");

        //5 союзники
        ru.Add("allies_name", "Союзники");
        ru.Add("allies_desc", "Вступите в клан и получайте 1% от спайса, купленного любым соклановцем.");

        ru.Add("buy_gold", "Купить Спайс");

        // HUD
        ru.Add("default_mob_first_name", "Командор");
        ru.Add("ask_help", "Попросить");
        ru.Add("your_name_label", "Ваше имя");
        ru.Add("not_enough_size_in_camp", "Не хватает места для отзыва этого воина.");
        ru.Add("not_enough_size_for_defenders", "Вы не можете добавить больше войск.");
        ru.Add("exit_game_warninig", "Вы действительно хотите выйти из игры?");
        ru.Add("exit_game_label", "Выход");

        // Global Pushes
        ru.Add("notification_building_ready", "Постройка здания закончена! Скорее в игру Командор.");
        ru.Add("notification_units_ready", "Командир, ваши войска готовы!");
        ru.Add("notification_unit_is_upgraded", "Модернизация завершена!");
        ru.Add("notification_building_is_upgraded", "Улучшение здания завершено! Скорее в игру Командор.");

        // эссенция
        ru.Add("buy_more_money_label", "Купить больше эссенции");

        // оценка игры
        ru.Add("label_rate_game_title", "ОЦЕНИТЕ ИГРУ!");
        // The escaped quotes around the game title become straight double quotes in the value.
        ru.Add("label_like_game", "Нравиться \"Звездная Битва\"?");
        ru.Add("label_rate_game_desc", "Командор, твои 5 звезд помогут нам радовать тебя частыми обновлениями!");
        ru.Add("label_rate_now", "Помочь игре");
        ru.Add("label_rate_later", "Оценить позже");

        // магазин спайса
        ru.Add("gold_item_locked", "Войдите в Play Market для совершения покупок");
        ru.Add("game_center_connect_error_warn", "Войдите в GameCenter и попробуйте ещё раз.");
        ru.Add("game_center_change_account_title", "GameCenter");
        ru.Add("game_center_change_account_text", "Вы можете сменить свой GameCenter аккаунт, зайдя в  GameCenter в настройках вашего устройства и сменив Apple ID.");

        ru.Add("support_email_title", "Поддержка Звездная Битва");
        // %name% tokens are a different convention from {n} slots. String.Format leaves them
        // alone, so each has to be replaced by name. \n and \t are stored as newline and tab
        // characters.
        ru.Add("support_email_template", "\nЗдравствуйте, я играю в Звездную Битву.\t \nSoc UID: %social_uid% \nGC: %gc_uid% \nDevice ID: %user_id% \nВо время игры у меня возникла следующая ситуация: \nМои последние действия: \nОтправлено с %device_name% \nВерсия игры %version%\n");
        ru.Add("buy_google_product_error_dialog_title", "Система покупок");
        ru.Add("buy_google_product_error_dialog_text", "К сожалению данный продукт временно недоступен, попробуйте позже.");
        ru.Add("reward_google_purchase_error_dialog_text", "Не удалось выдать награду за покупку. Не переживайте, ваша покупка не потеряна, а награда будет обязательно начислена. Попробуйте перезапустить игру или перезайти в магазин, чтобы покупка обработалась снова.");

        ru.Add("preloader_connection", "Подключение...");
        // Each name slot is wrapped in its own bracket tag and closed with [-], so only the
        // inserted names fall inside the tagged spans.
        ru.Add("chat_clan_action_kick", "[80f3ff]{0}[-] выгоняет игрока [80f3ff]{1}[-].");
        ru.Add("chat_clan_action_leave_clan", "[80f3ff]{0}[-] выходит из клана.");
        ru.Add("chat_clan_action_join_clan", "[80f3ff]{0}[-] вступает в клан.");
        ru.Add("chat_clan_action_reset_officer", "[80f3ff]{0}[-] снимает [80f3ff]{1}[-] с должности офицера.");
        ru.Add("chat_clan_action_set_officer", "[80f3ff]{0}[-] назначет [80f3ff]{1}[-] офицером.");
        ru.Add("chat_clan_action_set_leader", "[80f3ff]{0}[-] назначет [80f3ff]{1}[-] лидером.");

        ru.Add("russian_currency_symbol", "руб.");
        ru.Add("donate_cant_get_item", "Нет подходящих войск для пожертвования");
        ru.Add("error_cant_attack_user_same_clan", "Вы не можете отомстить - игрок находится в вашем клане.");
        ru.Add("odnoklassniki", "Одноклассники");
		
		// Mobile action
		ru.Add("mobile_action_dialog_title", "ТЕПЕРЬ НА МОБИЛЬНОМ!");
        ru.Add("mobile_action_dialog_description", "Установите игру на мобильное устройство, синхронизируйтесь с игрой в социальной сети и получите бонус!");
        ru.Add("mobile_action_dialog_checkbox", "Больше не показывать");
        // The store buttons split their labels over two keys, a shared lead-in phrase in _btn_text
        // and the store name in _btn_text2.
        ru.Add("mobile_action_dialog_ios_btn_text", "Загрузите в");
        ru.Add("mobile_action_dialog_ios_btn_text2", "App Store");
        ru.Add("mobile_action_dialog_android_btn_text", "Загрузите в");
        ru.Add("mobile_action_dialog_android_btn_text2", "Google Play");
        ru.Add("mobile_action_reward_title", "Поздравляем!");
        ru.Add("mobile_action_reward_text", "Поздравляем, вы получили награду за интеграцию мобильной и социальной версий игры!");
        ru.Add("mobile_action_reward_ok", "Спасибо");
        
        // Новый год
        ru.Add("st_nikolay_reward_title", "Подарок!");
        ru.Add("st_nikolay_reward_text", "Поздравляем! Вы получили уникальный подарок!");
        ru.Add("st_nikolay_reward_ok", "Спасибо");
        // {0} is the required level and sits inside the sentence.
        ru.Add("not_enough_lvl_to_update", "Для улучшения Штаба, вам необходимо иметь {0} уровень");
        ru.Add("ny_spruce", "Новогодняя елка");
        // Registering the finished table is the last step, so ru becomes reachable through
        // lang_list under "ru" only after every Add above has succeeded. Dictionary.Add would
        // throw if "ru" were already present, but lang_list was replaced at the start of this
        // constructor. The Hashtable is stored by reference, so later changes through the ru field
        // are visible through lang_list as well.
        lang_list.Add("ru", ru);
    }
}
