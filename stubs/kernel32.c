/* Stand-in delle due funzioni di kernel32 che Common.INI chiama, per fuori da Windows: compilato in
   libkernel32.so accanto all'exe. Lavora sul file INI indicato con le regole di Windows: sezioni e chiavi
   confrontate senza badare alle maiuscole, il default dove manca la chiave, la sezione o il file; una
   scrittura sostituisce la chiave, o la aggiunge alla sua sezione, o aggiunge la sezione creando il file. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Tutto il file in memoria; NULL se non esiste */
static char *read_file(const char *path)
{
	FILE *f = fopen(path, "rb");
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	long size = ftell(f);
	rewind(f);
	char *text = malloc(size + 1);
	text[fread(text, 1, size, f)] = 0;
	fclose(f);
	return text;
}

static char *trim(char *s)
{
	while (isspace((unsigned char)*s))
		s++;
	char *end = s + strlen(s);
	while (end > s && isspace((unsigned char)end[-1]))
		*--end = 0;
	return s;
}

/* Il nome se la riga è "[nome]", altrimenti NULL */
static char *section_of(char *line)
{
	char *s = trim(line), *end = strchr(s, ']');
	if (*s != '[' || !end)
		return NULL;
	*end = 0;
	return trim(s + 1);
}

/* La chiave se la riga è "chiave=valore", e il valore in *value; altrimenti NULL */
static char *key_of(char *line, char **value)
{
	char *eq = strchr(line, '=');
	if (!eq)
		return NULL;
	*eq = 0;
	*value = trim(eq + 1);
	return trim(line);
}

/* Divide il testo in righe: restituisce la riga che inizia in *line e sposta *line alla successiva */
static char *next_line(char **line, char *end)
{
	char *current = *line, *newline = strchr(current, '\n');
	if (newline)
		*newline++ = 0;
	*line = newline ? newline : end;
	current[strcspn(current, "\r")] = 0;
	return current;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
	char *text = read_file(path), *end = text ? text + strlen(text) : NULL, *pos = text, *name, *value;
	const char *found = def ? def : "";
	int in_section = 0;
	while (pos < end)
	{
		char *line = next_line(&pos, end);
		if ((name = section_of(line)))
			in_section = !strcasecmp(name, section);
		else if (in_section && (name = key_of(line, &value)) && !strcasecmp(name, key))
		{
			found = value;
			break;
		}
	}
	snprintf(ret, size, "%s", found);
	free(text);
	return (int)strlen(ret);
}

static void put_key(FILE *f, const char *key, const char **val)
{
	if (*val)
		fprintf(f, "%s=%s\n", key, *val);
	*val = NULL;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
	char *text = read_file(path), *end = text ? text + strlen(text) : NULL, *pos = text, *name, *value;
	FILE *f = fopen(path, "wb");
	int in_section = 0, blanks = 0;
	if (!f)
	{
		free(text);
		return 0;
	}
	while (pos < end)
	{
		char *line = next_line(&pos, end), *copy = strdup(line);
		int replace = 0;
		if ((name = section_of(copy)))
		{
			/* la chiave nuova va dopo l'ultima riga non vuota della sua sezione */
			if (in_section)
				put_key(f, key, &val);
			in_section = !strcasecmp(name, section);
		}
		else if (in_section && (name = key_of(copy, &value)) && !strcasecmp(name, key))
			replace = 1;
		free(copy);
		if (!line[strspn(line, " \t")])
			blanks++;
		else
		{
			for (; blanks > 0; blanks--)
				fputs("\n", f);
			if (replace)
				put_key(f, key, &val);
			else
				fprintf(f, "%s\n", line);
		}
	}
	if (in_section)
		put_key(f, key, &val);
	for (; blanks > 0; blanks--)
		fputs("\n", f);
	if (val)
		fprintf(f, "[%s]\n%s=%s\n", section, key, val);
	fclose(f);
	free(text);
	return 1;
}
