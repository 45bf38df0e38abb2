/*
 * Stand-in for the platform's native TTS setting library. The installed engines and their voices
 * come from a data file (TTS_SETTING_ENGINES, by default tts-engines.txt beside this library). The
 * current engine, voice, auto voice and speed are read from a settings file (TTS_SETTING_FILE, by
 * default tts-settings.txt beside this library) on each call and written on each set.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdbool.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* The error codes, in the order of Interop.TtsNativeSetting.TtsSettingError. */
enum { NONE, OUT_OF_MEMORY, IO_ERROR, INVALID_PARAMETER, PERMISSION_DENIED, NOT_SUPPORTED,
       INVALID_STATE, INVALID_VOICE, ENGINE_NOT_FOUND, OPERATION_FAILED, NOT_SUPPORTED_FEATURE };

enum { MIN_SPEED = 1, NORMAL_SPEED = 8, MAX_SPEED = 15, MAX_ENGINES = 16, MAX_VOICES = 32, TEXT = 256 };

typedef struct { char language[16]; int type; } voice_t;
typedef struct { char id[TEXT], name[TEXT], setting_path[TEXT]; int voice_count; voice_t voices[MAX_VOICES]; } engine_t;
typedef struct { char engine_id[TEXT]; voice_t voice; int auto_voice, speed; } settings_t;

typedef bool (*engine_cb)(const char *id, const char *name, const char *setting_path, void *user_data);
typedef bool (*voice_cb)(const char *language, int type, void *user_data);

static engine_t engines[MAX_ENGINES];
static int engine_count;

/* The path in the environment variable, else the file beside this library. */
static const char *path_of(const char *variable, const char *file, char path[4096])
{
    Dl_info info;
    if (getenv(variable))
        return getenv(variable);
    dladdr((void *)path_of, &info);
    const char *slash = strrchr(info.dli_fname, '/');
    snprintf(path, 4096, "%.*s%s", slash ? (int)(slash - info.dli_fname + 1) : 0, info.dli_fname, file);
    return path;
}

static int load_engines(void)
{
    char path[4096], line[4096], voices[4096];
    FILE *file = fopen(path_of("TTS_SETTING_ENGINES", "tts-engines.txt", path), "r");
    if (!file)
        return IO_ERROR;
    engine_count = 0;
    while (engine_count < MAX_ENGINES && fgets(line, sizeof line, file)) {
        engine_t *engine = &engines[engine_count];
        if (line[0] == '#' || sscanf(line, "%255[^|]|%255[^|]|%255[^|]|%4095[^\n]",
                                     engine->id, engine->name, engine->setting_path, voices) != 4)
            continue;
        engine->voice_count = 0;
        for (char *voice = strtok(voices, " "); voice && engine->voice_count < MAX_VOICES; voice = strtok(NULL, " ")) {
            voice_t *v = &engine->voices[engine->voice_count];
            if (sscanf(voice, "%15[^:]:%d", v->language, &v->type) == 2)
                engine->voice_count++;
        }
        if (engine->voice_count > 0)
            engine_count++;
    }
    fclose(file);
    return engine_count > 0 ? NONE : ENGINE_NOT_FOUND;
}

static engine_t *find_engine(const char *id)
{
    for (int i = 0; i < engine_count; i++)
        if (strcmp(engines[i].id, id) == 0)
            return &engines[i];
    return NULL;
}

static bool has_voice(const engine_t *engine, const char *language, int type)
{
    for (int i = 0; i < engine->voice_count; i++)
        if (strcmp(engine->voices[i].language, language) == 0 && engine->voices[i].type == type)
            return true;
    return false;
}

/* Reads the engines and the settings; with no settings file, or one whose engine is not
 * installed, the first engine and its first voice. */
static int load(settings_t *settings)
{
    char path[4096], line[4096];
    int err = load_engines();
    if (err)
        return err;
    *settings = (settings_t){ .auto_voice = 1, .speed = NORMAL_SPEED };
    FILE *file = fopen(path_of("TTS_SETTING_FILE", "tts-settings.txt", path), "r");
    while (file && fgets(line, sizeof line, file)) {
        sscanf(line, "engine=%255[^\n]", settings->engine_id);
        sscanf(line, "voice=%15[^:]:%d", settings->voice.language, &settings->voice.type);
        sscanf(line, "auto_voice=%d", &settings->auto_voice);
        sscanf(line, "speed=%d", &settings->speed);
    }
    if (file)
        fclose(file);
    if (!find_engine(settings->engine_id)) {
        strcpy(settings->engine_id, engines[0].id);
        settings->voice = engines[0].voices[0];
    }
    return NONE;
}

static int save(const settings_t *settings)
{
    char path[4096];
    FILE *file = fopen(path_of("TTS_SETTING_FILE", "tts-settings.txt", path), "w");
    if (!file)
        return IO_ERROR;
    fprintf(file, "engine=%s\nvoice=%s:%d\nauto_voice=%d\nspeed=%d\n", settings->engine_id,
            settings->voice.language, settings->voice.type, settings->auto_voice, settings->speed);
    return fclose(file) == 0 ? NONE : IO_ERROR;
}

int tts_setting_initialize(void)
{
    return load_engines();
}

int tts_setting_foreach_supported_engines(engine_cb callback, void *user_data)
{
    int err = load_engines();
    for (int i = 0; !err && i < engine_count; i++)
        if (!callback(engines[i].id, engines[i].name, engines[i].setting_path, user_data))
            break;
    return err;
}

int tts_setting_get_engine(char **engine_id)
{
    settings_t settings;
    int err = load(&settings);
    if (!err)
        *engine_id = strdup(settings.engine_id);
    return err;
}

/* The voice stays where the new engine has it, else it becomes the engine's first voice. */
int tts_setting_set_engine(const char *engine_id)
{
    settings_t settings;
    int err = load(&settings);
    if (err)
        return err;
    engine_t *engine = find_engine(engine_id);
    if (!engine)
        return ENGINE_NOT_FOUND;
    snprintf(settings.engine_id, TEXT, "%s", engine_id);
    if (!has_voice(engine, settings.voice.language, settings.voice.type))
        settings.voice = engine->voices[0];
    return save(&settings);
}

int tts_setting_foreach_supported_voices(voice_cb callback, void *user_data)
{
    settings_t settings;
    int err = load(&settings);
    engine_t *engine = err ? NULL : find_engine(settings.engine_id);
    for (int i = 0; engine && i < engine->voice_count; i++)
        if (!callback(engine->voices[i].language, engine->voices[i].type, user_data))
            break;
    return err;
}

int tts_setting_get_voice(char **language, int *voice_type)
{
    settings_t settings;
    int err = load(&settings);
    if (!err) {
        *language = strdup(settings.voice.language);
        *voice_type = settings.voice.type;
    }
    return err;
}

int tts_setting_set_voice(const char *language, int voice_type)
{
    settings_t settings;
    int err = load(&settings);
    if (err)
        return err;
    if (!has_voice(find_engine(settings.engine_id), language, voice_type))
        return INVALID_VOICE;
    snprintf(settings.voice.language, sizeof settings.voice.language, "%s", language);
    settings.voice.type = voice_type;
    return save(&settings);
}

int tts_setting_get_auto_voice(bool *auto_voice)
{
    settings_t settings;
    int err = load(&settings);
    if (!err)
        *auto_voice = settings.auto_voice;
    return err;
}

int tts_setting_set_auto_voice(bool auto_voice)
{
    settings_t settings;
    int err = load(&settings);
    if (err)
        return err;
    settings.auto_voice = auto_voice;
    return save(&settings);
}

int tts_setting_get_speed(int *speed)
{
    settings_t settings;
    int err = load(&settings);
    if (!err)
        *speed = settings.speed;
    return err;
}

int tts_setting_set_speed(int speed)
{
    settings_t settings;
    int err = load(&settings);
    if (err)
        return err;
    if (speed < MIN_SPEED || speed > MAX_SPEED)
        return INVALID_PARAMETER;
    settings.speed = speed;
    return save(&settings);
}

int tts_setting_get_speed_range(int *min, int *normal, int *max)
{
    *min = MIN_SPEED;
    *normal = NORMAL_SPEED;
    *max = MAX_SPEED;
    return NONE;
}
