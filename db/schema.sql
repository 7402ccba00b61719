-- Esquema de bdvideo (PostgreSQL). Los codigos son texto: C0001, V0001.
CREATE TABLE tcliente (
    cod_cliente text PRIMARY KEY,
    nombre_cliente text,
    apellidos_cliente text
);

CREATE TABLE tvideo (
    cod_video text PRIMARY KEY,
    titulo_video text,
    precio_video numeric,
    stock_video int CHECK (stock_video >= 0)
);

-- estado_alquiler: false hasta que se devuelve.
CREATE TABLE talquiler (
    cod_alquiler serial PRIMARY KEY,
    cod_video text,
    cod_cliente text,
    fecha_alquiler timestamp,
    fecha_devolucion timestamp,
    precio_alquiler numeric,
    estado_alquiler boolean DEFAULT false
);
