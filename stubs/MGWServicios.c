/*
 * Stand-in for the invoicing system's native SDK (MGWServicios.dll), which can't be had on
 * this machine. It is not that SDK: it holds the SDK folder's companies and an open company's
 * catalogues and documents in plain text tables (one file a table, the first line the field
 * names, '|' between fields) and answers only the calls that UtileriaUUID makes.
 * The licence check always refuses; the cancellation stands in for the tax authority's service.
 */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAX_CAMPOS 32

enum {
    ERR_SIN_EMPRESAS = 1, ERR_FIN, ERR_NO_INICIADO, ERR_NO_EMPRESA, ERR_SIN_EMPRESA_ABIERTA,
    ERR_CAMPO, ERR_CONCEPTO, ERR_LICENCIA, ERR_CONTRASENA, ERR_DOCUMENTO
};

static const char *mensajes[] = {
    "",
    "El directorio del SDK no tiene la tabla de empresas (empresas.txt).",
    "No hay más registros.",
    "El SDK no se ha iniciado.",
    "El directorio no corresponde a una empresa.",
    "No hay una empresa abierta.",
    "El campo no existe en la tabla.",
    "No existe el concepto de documento.",
    "No hay una licencia válida del sistema para esta operación.",
    "La contraseña del certificado de sello digital (CSD) es incorrecta.",
    "No existe el documento."
};

typedef struct {
    int ncampos, nfilas, pos;
    char *campos[MAX_CAMPOS];
    char ***filas;
} Tabla;

static int iniciado, abierta;
static char dirSDK[PATH_MAX];
static char contrasena[256];
static Tabla empresas, conceptos, clientes, productos, almacenes, documentos;
static char filtroConcepto[256], filtroCliente[256];
static long filtroInicio, filtroFin;
static int hayFiltro;

/* Splits a line at '|' into at most max fields; returns how many. */
static int partir(char *linea, char **campos, int max)
{
    int n = 0;
    linea[strcspn(linea, "\r\n")] = '\0';
    for (char *p = linea; n < max; p++) {
        campos[n++] = p;
        p = strchr(p, '|');
        if (!p)
            break;
        *p = '\0';
    }
    return n;
}

static void liberaTabla(Tabla *t)
{
    for (int i = 0; i < t->nfilas; i++) {
        for (int j = 0; j < t->ncampos; j++)
            free(t->filas[i][j]);
        free(t->filas[i]);
    }
    for (int j = 0; j < t->ncampos; j++)
        free(t->campos[j]);
    free(t->filas);
    memset(t, 0, sizeof *t);
}

static int cargaTabla(Tabla *t, const char *dir, const char *nombre)
{
    char ruta[PATH_MAX * 2], linea[4096], *partes[MAX_CAMPOS];
    snprintf(ruta, sizeof ruta, "%s/%s", dir, nombre);
    FILE *f = fopen(ruta, "r");
    if (!f)
        return -1;
    liberaTabla(t);
    if (fgets(linea, sizeof linea, f)) {
        t->ncampos = partir(linea, partes, MAX_CAMPOS);
        for (int j = 0; j < t->ncampos; j++)
            t->campos[j] = strdup(partes[j]);
    }
    while (fgets(linea, sizeof linea, f)) {
        if (linea[strspn(linea, " \t\r\n")] == '\0')
            continue;
        int n = partir(linea, partes, MAX_CAMPOS);
        char **fila = calloc(t->ncampos, sizeof *fila);
        for (int j = 0; j < t->ncampos; j++)
            fila[j] = strdup(j < n ? partes[j] : "");
        t->filas = realloc(t->filas, (t->nfilas + 1) * sizeof *t->filas);
        t->filas[t->nfilas++] = fila;
    }
    fclose(f);
    return 0;
}

static const char *dato(Tabla *t, int fila, const char *campo)
{
    for (int j = 0; j < t->ncampos; j++)
        if (strcmp(t->campos[j], campo) == 0)
            return fila < t->nfilas ? t->filas[fila][j] : "";
    return NULL;
}

/* Writes at most largo bytes, the closing NUL included, without cutting a UTF-8 character. */
static void copia(char *destino, const char *origen, int largo)
{
    if (largo <= 0)
        return;
    size_t n = strlen(origen);
    if (n >= (size_t)largo) {
        n = largo - 1;
        while (n > 0 && (origen[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(destino, origen, n);
    destino[n] = '\0';
}

static long fecha(const char *mmddaaaa)
{
    int m = 0, d = 0, a = 0;
    sscanf(mmddaaaa, "%d/%d/%d", &m, &d, &a);
    return a * 10000L + m * 100 + d;
}

static int posPrimer(Tabla *t)
{
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    t->pos = 0;
    return t->pos < t->nfilas ? 0 : ERR_FIN;
}

static int posSiguiente(Tabla *t)
{
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    if (t->pos < t->nfilas)
        t->pos++;
    return t->pos < t->nfilas ? 0 : ERR_FIN;
}

/* Past the last record a read gives "". */
static int leeDato(Tabla *t, const char *campo, char *valor, int largo)
{
    copia(valor, "", largo);
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    const char *v = dato(t, t->pos, campo);
    if (!v)
        return ERR_CAMPO;
    copia(valor, v, largo);
    return 0;
}

void fError(int codigo, char *mensaje, int largo)
{
    char desconocido[64];
    snprintf(desconocido, sizeof desconocido, "Error %d desconocido del SDK.", codigo);
    int conocido = codigo > 0 && codigo < (int)(sizeof mensajes / sizeof *mensajes);
    copia(mensaje, conocido ? mensajes[codigo] : desconocido, largo);
}

void fCierraEmpresa(void)
{
    liberaTabla(&conceptos);
    liberaTabla(&clientes);
    liberaTabla(&productos);
    liberaTabla(&almacenes);
    liberaTabla(&documentos);
    abierta = hayFiltro = 0;
}

void fTerminaSDK(void)
{
    fCierraEmpresa();
    liberaTabla(&empresas);
    iniciado = 0;
}

/* The SDK starts from the current directory, the SDK folder. */
int fSetNombrePAQ(const char *nombrePAQ)
{
    (void)nombrePAQ;
    fTerminaSDK();
    if (!getcwd(dirSDK, sizeof dirSDK) || cargaTabla(&empresas, dirSDK, "empresas.txt") != 0)
        return ERR_SIN_EMPRESAS;
    iniciado = 1;
    return 0;
}

/* Fills (id, name, directory) of the company under the cursor; a relative directory is taken
 * from the SDK folder. The callers' buffers must hold the values. */
static int leeEmpresa(int *id, char *nombre, char *directorio)
{
    if (!iniciado)
        return ERR_NO_INICIADO;
    if (empresas.pos >= empresas.nfilas)
        return ERR_FIN;
    const char *dir = dato(&empresas, empresas.pos, "CRUTADATOS");
    *id = empresas.pos + 1;
    strcpy(nombre, dato(&empresas, empresas.pos, "CNOMBREEMPRESA"));
    if (dir[0] == '/')
        strcpy(directorio, dir);
    else
        sprintf(directorio, "%s/%s", dirSDK, dir);
    return 0;
}

int fPosPrimerEmpresa(int *id, char *nombre, char *directorio)
{
    empresas.pos = 0;
    return leeEmpresa(id, nombre, directorio);
}

int fPosSiguienteEmpresa(int *id, char *nombre, char *directorio)
{
    if (empresas.pos < empresas.nfilas)
        empresas.pos++;
    return leeEmpresa(id, nombre, directorio);
}

int fAbreEmpresa(const char *directorio)
{
    char ruta[PATH_MAX * 2];
    if (!iniciado)
        return ERR_NO_INICIADO;
    fCierraEmpresa();
    snprintf(ruta, sizeof ruta, "%s/csd.txt", directorio);
    FILE *f = fopen(ruta, "r");
    int completa = f && fgets(contrasena, sizeof contrasena, f)
        && !cargaTabla(&conceptos, directorio, "conceptos.txt") && !cargaTabla(&clientes, directorio, "clientes.txt")
        && !cargaTabla(&productos, directorio, "productos.txt") && !cargaTabla(&almacenes, directorio, "almacenes.txt")
        && !cargaTabla(&documentos, directorio, "documentos.txt");
    if (f)
        fclose(f);
    if (!completa) {
        fCierraEmpresa();
        return ERR_NO_EMPRESA;
    }
    contrasena[strcspn(contrasena, "\r\n")] = '\0';
    abierta = 1;
    return 0;
}

int fPosPrimerConceptoDocto(void) { return posPrimer(&conceptos); }
int fPosSiguienteConceptoDocto(void) { return posSiguiente(&conceptos); }
int fLeeDatoConceptoDocto(const char *campo, char *valor, int largo) { return leeDato(&conceptos, campo, valor, largo); }
int fPosPrimerCteProv(void) { return posPrimer(&clientes); }
int fPosSiguienteCteProv(void) { return posSiguiente(&clientes); }
int fLeeDatoCteProv(const char *campo, char *valor, int largo) { return leeDato(&clientes, campo, valor, largo); }
int fPosPrimerProducto(void) { return posPrimer(&productos); }
int fPosSiguienteProducto(void) { return posSiguiente(&productos); }
int fLeeDatoProducto(const char *campo, char *valor, int largo) { return leeDato(&productos, campo, valor, largo); }
int fPosPrimerAlmacen(void) { return posPrimer(&almacenes); }
int fPosSiguienteAlmacen(void) { return posSiguiente(&almacenes); }
int fLeeDatoAlmacen(const char *campo, char *valor, int largo) { return leeDato(&almacenes, campo, valor, largo); }
int fLeeDatoDocumento(const char *campo, char *valor, int largo) { return leeDato(&documentos, campo, valor, largo); }

int fBuscaConceptoDocto(const char *codigo)
{
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    for (int i = 0; i < conceptos.nfilas; i++)
        if (strcmp(dato(&conceptos, i, "CCODIGOC01"), codigo) == 0) {
            conceptos.pos = i;
            return 0;
        }
    return ERR_CONCEPTO;
}

/* Dates come as MM/dd/yyyy, as in the documents table. */
int fSetFiltroDocumento(const char *inicio, const char *fin, const char *concepto, const char *cliente)
{
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    filtroInicio = fecha(inicio);
    filtroFin = fecha(fin);
    copia(filtroConcepto, concepto, sizeof filtroConcepto);
    copia(filtroCliente, cliente, sizeof filtroCliente);
    hayFiltro = 1;
    return 0;
}

static int enFiltro(int i)
{
    long f = fecha(dato(&documentos, i, "CFECHA"));
    return !hayFiltro || (strcmp(dato(&documentos, i, "CCODIGOCONCEPTO"), filtroConcepto) == 0
                          && strcmp(dato(&documentos, i, "CCODIGOCLIENTE"), filtroCliente) == 0
                          && f >= filtroInicio && f <= filtroFin);
}

static int avanzaDocumento(void)
{
    do
        documentos.pos++;
    while (documentos.pos < documentos.nfilas && !enFiltro(documentos.pos));
    return documentos.pos < documentos.nfilas ? 0 : ERR_FIN;
}

int fPosPrimerDocumento(void)
{
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    documentos.pos = -1;
    return avanzaDocumento();
}

int fPosSiguienteDocumento(void)
{
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    return documentos.pos < documentos.nfilas ? avanzaDocumento() : ERR_FIN;
}

int fPosEOF(void)
{
    return !abierta || documentos.pos >= documentos.nfilas;
}

/* Writes the UUID of the document with that concept code, serie and folio; "" where it has
 * none. The caller's buffer must hold it. */
int fDocumentoUUID(const char *concepto, const char *serie, double folio, char *uuid)
{
    uuid[0] = '\0';
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    for (int i = 0; i < documentos.nfilas; i++)
        if (strcmp(dato(&documentos, i, "CCODIGOCONCEPTO"), concepto) == 0
            && strcmp(dato(&documentos, i, "CSERIEDO01"), serie) == 0
            && atof(dato(&documentos, i, "CFOLIO")) == folio) {
            strcpy(uuid, dato(&documentos, i, "CUUID"));
            return 0;
        }
    return ERR_DOCUMENTO;
}

/* The host's licence check: this stand-in holds no licence and always refuses. */
int fInicializaLicenseInfo(unsigned char sistema)
{
    (void)sistema;
    return ERR_LICENCIA;
}

/* Stands in for the tax authority's cancellation service: a total up to 1,000 is cancelled
 * without acceptance (status 3); a larger one waits for the receiver (status 1, in process). */
int fCancelaUUID40(const char *uuid, const char *motivo, const char *uuidSustituye, const char *serie,
                   double total, const char *concepto, const char *contrasenaCSD, int *estatus)
{
    (void)uuid; (void)motivo; (void)uuidSustituye; (void)serie; (void)concepto;
    if (!abierta)
        return ERR_SIN_EMPRESA_ABIERTA;
    if (strcmp(contrasenaCSD, contrasena) != 0)
        return ERR_CONTRASENA;
    *estatus = total <= 1000 ? 3 : 1;
    return 0;
}
